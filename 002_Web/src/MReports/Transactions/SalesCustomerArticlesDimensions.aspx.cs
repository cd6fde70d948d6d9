/*
 * Collects the filters for a report of customer sale lines with the attributes of each article's
 * matrix, then builds the report and prints or exports it. On first load, Page_Load fills the
 * dropdowns, dates and default ranges (through BindReport). On every request it re-registers the
 * help lists, the family filters kept in Session and the client scripts. Confirm in
 * wucButton_OnCommand validates the three multi-selects and starts ProcessReport, which copies the
 * form into fields, runs runRpt inside a try block, outputs the report and drives the progress
 * box. runRpt narrows ViewReportDocumentDetails by each range that differs from its default, turns
 * each line into a cArticleMovement through AddArticleValues and binds the sorted rows to an
 * ActiveReports layout. The family text-change handlers chain family to subfamily to
 * sub-subfamily, storing help-list queries in Session for ApplySubFamilyFilter and
 * ApplySubSubFamilyFilter.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Web.ReportTools;
using System.Threading;
using System.Data.SqlTypes;
using DorneTia;
using DataDynamics.ActiveReports;
using Web;
using Web.BusinessFunctions;
using Web.WebUserControls;
using System.IO;

namespace Web.MReports.Transactions
{
    public partial class SalesCustomerArticlesDimensions : WebUIBasePage
    {
        /// <summary>
        /// Threshold on the number of active dimensions, compared with &gt;= in runRpt. For
        /// example, 6 or 7 active dimensions select the landscape layout and 5 keeps the portrait
        /// one.
        /// </summary>
        private const int NUMBER_OF_DIMENSIONS_TO_CHANGE_TO_LANDSCAPE_REPORT = 6;

        #region Variables

        /// <summary>
        /// Report that runRpt loads a layout into and runs, and that ProcessReport then prints or
        /// exports. ProcessReport disposes it and sets it to null once output has been attempted.
        /// </summary>
        DataDynamics.ActiveReports.ActiveReport rpt = new DataDynamics.ActiveReports.ActiveReport();
        /// <summary>
        /// Helper for layouts, criteria lines, printing and export. It is also passed to
        /// ddlSendTo_SelectedIndexChanged for window sizing, and ProcessReport sets it to null at
        /// the end of output.
        /// </summary>
        ReportMethods ReportMethod = new ReportMethods();
        /// <summary>
        /// Layout name used for the custom-file check, the layout load, the export and the report
        /// window name. runRpt replaces it with reportLandscape when many dimensions are active, so
        /// the later uses in ProcessReport see the landscape name.
        /// </summary>
        string report = "SalesCustomerArticlesDimensions";
        string reportLandscape = "SalesCustomerArticlesDimensionsLandscape";
        /// <summary>
        /// Range bounds copied from the text boxes in ProcessReport. runRpt swaps empty ones for
        /// the default bounds before filtering and prints the resulting values in the criteria
        /// lines.
        /// </summary>
        string familyFromCode = "";
        string familyToCode = "";
        string subFamilyFromCode = "";
        string subFamilyToCode = "";
        string subSubFamilyFromCode = "";
        string subSubFamilyToCode = "";
        string articleFromCode = "";
        string articleToCode = "";
        string warehouseFromCode = "";
        string warehouseToCode = "";
        string terminalFromCode = "";
        string terminalToCode = "";
        string customerFromCode = "";
        string customerToCode = "";
        string userFromCode = "";
        string userToCode = "";
        string salesPersonFromCode = "";
        string salesPersonToCode = "";
        string currencyCode = "";
        /// <summary>
        /// fromDate is the first day of the period. toDate is the day after the chosen last day and
        /// serves as an exclusive upper bound in runRpt.
        /// </summary>
        DateTime fromDate, toDate;
        /// <summary>
        /// bfReports is created on every request in Page_Load, because the button handler and the
        /// startup scripts both need it on postbacks. bfArticle is created in runRpt on the report
        /// context.
        /// </summary>
        BFReports bfReports;
        BFArticle bfArticle;
        ReportTools.eCurrencyToUse currencyToUse;
        ReportTools.eArticlesOfTypeMenu articlesOfTypeMenu;
        /// <summary>
        /// Report rows, one per document line, appended by AddArticleValues and sorted into
        /// rpt.DataSource at the end of runRpt.
        /// </summary>
        private List<cArticleMovement> listArticleMovements = new List<cArticleMovement>();
        /// <summary>
        /// Request stored by wucButton_OnCommand before ProcessReport starts, so that ProcessReport
        /// can pass it to Global.GetFormatedException when logging errors.
        /// </summary>
        private HttpRequest PageRequest;
        #endregion

        #region Properties
        /// <summary>
        /// Fixed option identifier of this page, supplied to WebUIBasePage through this override.
        /// </summary>
        public override string PageOptionID
        {
            get { return "reportTransactionsSalesCustomerArticlesDimensions"; }
        }
        #endregion

        #region Page events
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            AddCSS(CurrentSession.Style.jQueryMultiSelect);
            AddJS(CurrentSession.Script.JQueryMultiSelect);

            // Event handlers are not kept between requests, so the Confirm handler is attached on
            // every request, first loads and postbacks alike, for the click to reach
            // wucButton_OnCommand.
            wucButtonConfirm.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);

            // Registers the client progress box tied to the Confirm command; wucButton_OnCommand
            // later triggers it through GetMessageBoxProgressScript.
            ProgressBox.ProgressMessageBoxJavascriptFunction(this, Resource.GetString("ProgressBoxTitle"), "", "Confirm");

        }

        /// <summary>
        /// Fills the form only on the first load. The part after the IsPostBack block runs on every
        /// request, because help lists, the Session-backed family filters, the currency box and the
        /// startup scripts must be set again each time.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Created before the IsPostBack test because postbacks need it too: the Confirm
            // handler validates with it, and the startup scripts at the end come from it.
            bfReports = new BFReports(CompanyDatabase, Resource);

            if (!IsPostBack)
            {
                // Bind Fields
                BindReport();

                #region Initialize Form Components

                wucButtonConfirm.InitButton("Confirm");
                wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
                // Cancel runs the window close script on the client; it has no server handler in
                // this page.
                wucButtonCancel.OnClick = Window.GetCloseScript();

                // The sales person row is shown only with the sales person licence option. runRpt
                // prints the sales person criteria only when this row is visible.
                TRSalesPerson.Visible = CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionSalesPerson);

                // Without the currency licence option, the currency rows are hidden and runRpt
                // leaves the currency criteria out of the header. The currency filters are still
                // read from the hidden controls.
                if (!CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionCurrencies))
                {
                    TRCurrencyCode.Visible = false;
                    TRCurrencyToUse.Visible = false;
                    TRCurrency.Visible = false;
                }
                // SendTo
                ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToScreen"), ((byte)eReportSendTo.Screen).ToString()));

                //SaaS: Hide printing option
                if (Global.ApplicationWorkingModel != eApplicationWorkingModel.SaaS)
                {
                    // The printer target is offered only outside the SaaS working model. Screen
                    // and file are always offered, and screen is selected by default.
                    ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToPrinter"), ((byte)eReportSendTo.Printer).ToString()));
                }

                ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToFile"), ((byte)eReportSendTo.File).ToString()));
                ddlSendTo.SelectedValue = ((byte)eReportSendTo.Screen).ToString();

                //Article Menu Show/Hide
                ddlArticlesOfTypeMenu.Items.Add(new ListItem(Resource.GetString("ArticlesOfTypeMenuShowMenu"), ((byte)eArticlesOfTypeMenu.ShowMenu).ToString()));
                ddlArticlesOfTypeMenu.Items.Add(new ListItem(Resource.GetString("ArticlesOfTypeMenuShowComponents"), ((byte)eArticlesOfTypeMenu.ShowComponents).ToString()));
                // The default menu display follows the configured ReportPrintArticleMenuContent.
                // It is given as a number, matching the byte values used as item values above.
                Global.SetSafeDropdownValue(ref ddlArticlesOfTypeMenu, (int)generalConfiguration.ReportPrintArticleMenuContent);

                // Article dimensions
                try
                {
                    // The item with value 0 means no dimension, and runRpt and
                    // GetArticleDimensionAttributes both treat 0 as no dimension filter. Active
                    // dimensions follow, sorted by designation.
                    this.ddlArticleDimension.Items.Add(new ListItem(Resource.GetString("ReportArticleDimensionNotDefined"), "0"));
                    foreach (DorneTia.Dimension oDimension in CompanyDatabase.Dimensions.Where(ad => ad.IsActive == true).OrderBy(ad => ad.Designation))
                    {
                        this.ddlArticleDimension.Items.Add(new ListItem(oDimension.Designation, oDimension.ID.ToString()));
                    }
                    // Right after filling, the 0 item is the selected one, so this call hides the
                    // attribute cells and leaves the attribute list empty. Any exception in this
                    // block is swallowed and keeps the items added so far.
                    this.GetArticleDimensionAttributes(this.ddlArticleDimension.SelectedValue);
                }
                catch { }

                txtFromDate.Focus();

                // Counter of report runs kept in ViewState. ProcessReport increments it before
                // each run and uses it in the export call and in the report window name, so
                // successive runs open separate windows.
                ViewState.Add("salesCustomerArticlesDimensionsWindowID", 0);

                //Apaga os Filtros
                Session.Remove("FamilyReport.wucHelpListFromSubFamilyCode.CustomQuery");
                // ChangedFamilyFilter and ChangedSubFamilyFilter keep the family help-list filters
                // in Session under these keys. Removing them on first load keeps a filter from an
                // earlier visit out of the new form.
                Session.Remove("FamilyReport.wucHelpListFromSubFamilyCode.TitleOrResourceID");
                Session.Remove("FamilyReport.wucHelpListToSubFamilyCode.CustomQuery");
                Session.Remove("FamilyReport.wucHelpListToSubFamilyCode.TitleOrResourceID");
                Session.Remove("FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery");
                Session.Remove("FamilyReport.wucHelpListFromSubSubFamilyCode.TitleOrResourceID");
                Session.Remove("FamilyReport.wucHelpListToSubSubFamilyCode.CustomQuery");
                Session.Remove("FamilyReport.wucHelpListToSubSubFamilyCode.TitleOrResourceID");

                // The default period runs from 1 January of the working date's year to the working
                // date itself, in the current culture's short date format. For example, working
                // date 15/06 gives 01/01 to 15/06.
                DateTime currentDateTime = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration,
                                                                            CurrentSession.Company);

                txtFromDate.Text = new DateTime(currentDateTime.Year, 1, 1).ToShortDateString();
                txtToDate.Text = currentDateTime.ToShortDateString();

                // When a custom version of the layout exists, the choice row is shown with the
                // second item selected; otherwise it is hidden with the first item. runRpt
                // compares this selection with eYesNo.Yes to request the custom layout.
                if (PathTools.HasCustomVersionOfFile(PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, report))
                {
                    customReportRow.Visible = true;
                    ddlCustomReport.SelectedIndex = 1;
                }
                else
                {
                    customReportRow.Visible = false;
                    ddlCustomReport.SelectedIndex = 0;
                }

                //OrderBy
                ddlOrder.Items.Add(new ListItem(Resource.GetString("ReportOrderByCode"), "0"));
                // Item values are 0 for code and 1 for designation. runRpt compares the selection
                // with ReportTools.eOrderBy.Code to choose the sort.
                ddlOrder.Items.Add(new ListItem(Resource.GetString("ReportOrderByDesignation"), "1"));

                //Replace image for custom corporate image
                HtmlImage iControl = (HtmlImage)UpdateProgress1.FindControl("AjaxProgress");
                if (iControl != null)
                {
                    // Replaces the progress image with the one under the session style's images
                    // path, when the image control exists.
                    iControl.Src = string.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);
                }

                // Stores the local currency code for later requests. Page_Load writes it back into
                // txtCurrencyCode whenever the currency choice is not manual.
                ViewState.Add("CurrencyCode", new BFCurrency(CompanyDatabase).GetCurrencyInfo(generalConfiguration.LocalCurrencyID).CurrencyCode);

                // Called directly with null arguments so that the window size and export controls
                // match the default screen target on first load.
                ddlSendTo_SelectedIndexChanged(null, null);

                // Document types
                bfReports.FillShippingTypesSelectOptions(this.ddlShippingTypes);

                // Options related with Customers
                List<eEntityType> jsCustomerEntityType = new List<eEntityType>
                {
                    eEntityType.Customer
                };
                // Lists only document types for the customer entity type and the company's
                // certification country.
                bfReports.FillDocumentTypesSelectOptions(this.ddlDocumentType, CurrentSession.CompanyCertificationCountry, jsCustomerEntityType, true);

                // Currencies
                bfReports.FillCurrencySelectOptions(this.ddlCurrencies);

                #endregion
            }

            #region Register textbox's help
            // Help lists are wired to their text boxes on every request, first load and postback
            // alike.
            RegisterTextboxHelp(this.txtFromFamilyCode, this.wucHLFromFamilyCode);
            RegisterTextboxHelp(this.txtToFamilyCode, this.wucHLToFamilyCode);
            RegisterTextboxHelp(this.txtFromSubFamilyCode, this.wucHelpListFromSubFamilyCode);
            RegisterTextboxHelp(this.txtToSubFamilyCode, this.wucHelpListToSubFamilyCode);
            RegisterTextboxHelp(this.txtFromSubSubFamilyCode, this.wucHelpListFromSubSubFamilyCode);
            RegisterTextboxHelp(this.txtToSubSubFamilyCode, this.wucHelpListToSubSubFamilyCode);
            RegisterTextboxHelp(this.txtArticleFromCode, this.wucArticleHelpListFromCode);
            RegisterTextboxHelp(this.txtArticleToCode, this.wucArticleHelpListToCode);
            RegisterTextboxHelp(this.txtWarehouseFromCode, this.wucWarehouseHelpListFromCode);
            RegisterTextboxHelp(this.txtWarehouseToCode, this.wucWarehouseHelpListToCode);
            RegisterTextboxHelp(this.txtCustomerFromCode, this.wucCustomerHelpListFromCode);
            RegisterTextboxHelp(this.txtCustomerToCode, this.wucCustomerHelpListToCode);
            RegisterTextboxHelp(this.txtUserFrom, this.wucUserHelpListFrom);
            RegisterTextboxHelp(this.txtUserTo, this.wucUserHelpListTo);
            RegisterTextboxHelp(this.txtSalesPersonFromCode, this.wucSalesPersonHelpListFromCode);
            RegisterTextboxHelp(this.txtSalesPersonToCode, this.wucSalesPersonHelpListToCode);
            RegisterTextboxHelp(this.txtCurrencyCode, this.wucCurrencyHelpListCode);
            #endregion

            //Apply filters
            ApplySubFamilyFilter();
            // Both calls reapply the help-list queries stored in Session, so the lists stay
            // filtered on postbacks. Each does nothing until its family level has been chosen.
            ApplySubSubFamilyFilter();

            // With manual selection, the currency box and its help list are enabled. Otherwise the
            // box is reset to the local code stored in ViewState and locked, so ProcessReport
            // always reads a code from it.
            if (Convert.ToByte(ddlCurrencyToUse.SelectedValue) == ((byte)Web.ReportTools.eCurrencyToUse.SelectManually))
            {
                txtCurrencyCode.Enabled = true;
                wucCurrencyHelpListCode.Visible = true;
            }
            else
            {
                txtCurrencyCode.Text = ViewState["CurrencyCode"].ToString();
                txtCurrencyCode.Enabled = false;
                wucCurrencyHelpListCode.Visible = false;
            }

            // Escape closes the window, like Cancel.
            OverrideFormKeyEscape(Window.GetCloseScript());
            // The startup scripts set up the three multi-select dropdowns on the client. They are
            // registered on every request, each under its own key.
            string sDocumentTypeInputsScriptString = bfReports.GetDropdownListClientScript(this.ddlDocumentType);
            ScriptManager.RegisterStartupScript(this, GetType(), "documentTypesDropdownInitScript", sDocumentTypeInputsScriptString, true);

            string sCurrencyTypeInputsScriptString = bfReports.GetDropdownListClientScript(this.ddlCurrencies);
            ScriptManager.RegisterStartupScript(this, GetType(), "currenciesDropdownInitScript", sCurrencyTypeInputsScriptString, true);

            string sShippingTypesInputsScriptString = bfReports.GetDropdownListClientScript(this.ddlShippingTypes);
            ScriptManager.RegisterStartupScript(this, GetType(), "shippingTypesDropdownInitScript", sShippingTypesInputsScriptString, true);
        }
        #endregion

        /// <summary>
        /// Appends exactly one report row built from documentDetail, with Document replaced by
        /// FormattedDocumentInfo. Rows are never merged, so two lines of the same article and
        /// customer stay as two rows.
        /// </summary>
        private void AddArticleValues(cArticleMovement documentDetail, string ReportOperationType, string FormattedDocumentInfo)
        {
            cArticleMovement newArticle = new cArticleMovement
            {
                ArticleMatrixID = documentDetail.ArticleMatrixID,
                ArticleCode = documentDetail.ArticleCode,
                ArticleDesignation = documentDetail.ArticleDesignation,
                FamilyCode = documentDetail.FamilyCode,
                FamilyDesignation = documentDetail.FamilyDesignation,
                SubFamilyCode = documentDetail.SubFamilyCode,
                SubFamilyDesignation = documentDetail.SubFamilyDesignation,
                SubSubFamilyCode = documentDetail.SubSubFamilyCode,
                SubSubFamilyDesignation = documentDetail.SubSubFamilyDesignation,
                UnitCode = documentDetail.UnitCode,
                EntityCode = documentDetail.EntityCode,
                EntityName = documentDetail.EntityName,
                EntityTaxPayerID = documentDetail.EntityTaxPayerID,
                Document = FormattedDocumentInfo,
                DocumentDate = documentDetail.DocumentDate,
                ArticleMatrixAttributesDesignation = documentDetail.ArticleMatrixAttributesDesignation,
                SerialNumberRange = documentDetail.SerialNumberRange
            };

            // The new row's Quantity, Total and BaseQuantity start at zero. '+' copies the line
            // values and '-' negates them; for example, Quantity 3 with '-' gives -3. Any other
            // operation type still adds the row, with those three values left at zero.
            if (ReportOperationType == "+")
            {
                newArticle.Quantity += documentDetail.Quantity;
                newArticle.Total += documentDetail.Total;
                newArticle.BaseQuantity += documentDetail.BaseQuantity;
            }
            else if (ReportOperationType == "-")
            {
                newArticle.Quantity -= documentDetail.Quantity;
                newArticle.Total -= documentDetail.Total;
                newArticle.BaseQuantity -= documentDetail.BaseQuantity;
            }

            listArticleMovements.Add(newArticle);
        }

        private void wucButton_OnCommand(string command, string argument)
        {
            // Only the Confirm command is handled. Because of the && chain, the first selection
            // that fails SelectionIsValid stops the later checks, and no report is run.
            if (command == "Confirm")
            {
                if (     this.bfReports.SelectionIsValid(this.ddlDocumentType, this.cvDocumentTypes)
                    && this.bfReports.SelectionIsValid(this.ddlCurrencies, this.cvCurrencies)
                    && this.bfReports.SelectionIsValid(this.ddlShippingTypes, this.cvShippingTypes))
                {
                    // Request a progress bar
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "ProgressBox",
                                                        string.Format(ProgressBox.GetMessageBoxProgressScript(this, ""), command), true);

                    // Stored before ProcessReport starts, because ProcessReport runs through
                    // Global.CallMethodInANewThread and needs the request only when logging
                    // errors.
                    PageRequest = this.Page.Request; // Ensure compability with threads

                    // ProcessReport is handed to Global.CallMethodInANewThread. From here on,
                    // progress is reported through ProgressBox.SetInfo, whose client script was
                    // registered just above.
                    Web.Global.CallMethodInANewThread(new System.Threading.ThreadStart(this.ProcessReport));
                }
            }
        }

        /// <summary>
        /// Reads the controls into fields, builds the report in runRpt, then prints or exports it.
        /// It moves the progress box through two steps: 0 preparing, 1 printing, 2 done. An
        /// exception caught from runRpt, or one returned by print or export, is logged as fatal and
        /// leaves the box in its error state.
        /// </summary>
        private void ProcessReport()
        {
            string javascriptToExecute = "";
            System.Exception exception = null;

            ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, 2, 0, Resource.GetString("ReportProgressBoxPreparing"), false, true);

            // Afectar as dimensões
            this.fromDate = WebUIBaseDefinitions.ConvertToDateTime(this.txtFromDate.Text, SqlDateTime.MinValue.Value).Value;
            // The end date gets one extra day because runRpt filters with DocumentDate < toDate.
            // For example, To 31/03 gives toDate 01/04 00:00, so sales at any time on 31/03 count.
            // An unreadable To date falls back to the day before SqlDateTime.MaxValue, so adding a
            // day stays in range. An unreadable From date falls back to SqlDateTime.MinValue.
            this.toDate = WebUIBaseDefinitions.ConvertToDateTime(this.txtToDate.Text, SqlDateTime.MaxValue.Value.AddDays(-1.0)).Value.AddDays(1.0);
            this.familyFromCode = txtFromFamilyCode.Text;
            this.familyToCode = txtToFamilyCode.Text;
            this.subFamilyFromCode = txtFromSubFamilyCode.Text;
            this.subFamilyToCode = txtToSubFamilyCode.Text;
            this.subSubFamilyFromCode = txtFromSubSubFamilyCode.Text;
            this.subSubFamilyToCode = txtToSubSubFamilyCode.Text;
            this.articleFromCode = txtArticleFromCode.Text;
            this.articleToCode = txtArticleToCode.Text;
            this.warehouseFromCode = txtWarehouseFromCode.Text;
            this.warehouseToCode = txtWarehouseToCode.Text;
            this.customerFromCode = txtCustomerFromCode.Text;
            this.customerToCode = txtCustomerToCode.Text;
            this.terminalFromCode = txtTerminalFromCode.Text;
            this.terminalToCode = txtTerminalToCode.Text;
            this.userFromCode = txtUserFrom.Text;
            this.userToCode = txtUserTo.Text;
            this.salesPersonFromCode = txtSalesPersonFromCode.Text;
            this.salesPersonToCode = txtSalesPersonToCode.Text;
            // The dropdowns hold byte-coded enum values. They are read here so that runRpt works
            // only with the fields.
            this.currencyToUse = (Web.ReportTools.eCurrencyToUse)Convert.ToByte(this.ddlCurrencyToUse.SelectedValue);
            this.currencyCode = txtCurrencyCode.Text;
            this.articlesOfTypeMenu = (Web.ReportTools.eArticlesOfTypeMenu)Convert.ToByte(this.ddlArticlesOfTypeMenu.SelectedValue);

            // The counter is bumped before the run, so the export and the window name below use
            // the new number.
            ViewState.Add("salesCustomerArticlesDimensionsWindowID", ((int)ViewState["salesCustomerArticlesDimensionsWindowID"] + 1));
            // The context is chosen for the last day of the period, which is toDate less the extra
            // day. runRpt reports through it and notes in the criteria when it is read-only.
            DorneTiaDataContext oDBContext = GetReadOnlyDatabase(toDate.AddDays(-1.0));

            try
            {
                // Any exception from runRpt is kept and reported below instead of propagating.
                // This includes a FormatException from a non-numeric range code and a failed
                // Single on the document header.
                runRpt(oDBContext);
            }
            catch (System.Exception e)
            {
                exception = e;
            }

            // The second progress step is shown even when runRpt failed, just before the error
            // branch.
            ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, 2, 1, Resource.GetString("ReportProgressBoxPrinting"), false, true);

            if (exception == null)
            {
                //Print Report
                if (Convert.ToByte(this.ddlSendTo.SelectedValue) == ((byte)eReportSendTo.Printer))
                {
                    // With the printer target, the report goes to the terminal's report printer.
                    // Every other target is exported with the chosen document format and the
                    // terminal's default zoom.
                    exception = ReportMethod.printRpt(this.rpt, CurrentSession.TerminalConfiguration.PrinterReports);
                }
                else
                {
                    // Export
                    exception = ReportMethod.exportRpt(CurrentSession.Company, CurrentSession.TerminalConfiguration, CurrentSession.Path,
                        (eReportSendTo)(Convert.ToByte(this.ddlSendTo.SelectedValue)), (Web.ReportTools.eDocumentFormat)(Convert.ToByte(this.ddlDocType.SelectedValue)),
                        CurrentSession.TerminalConfiguration.DefaultZoomReports, this.rpt, this.report,
                        CurrentSession.TerminalConfiguration.Code, (int)ViewState["salesCustomerArticlesDimensionsWindowID"]);

                    // Only a successful export produces a script. It opens a window whose name
                    // combines the report name and the run counter, showing
                    // ReportMethod.FullHTTPExportFilename.
                    if (exception == null) // no Errors
                    {
                        //Abrir Janela do Report
                        javascriptToExecute = cWindow.CleanOpenWindowScript(
                            ReportMethod.GetOpenReportWindowScript(this,
                            "ViewReport" + this.report + ViewState["salesCustomerArticlesDimensionsWindowID"]?.ToString(),
                            "|SalesCustomerArticlesDimensionsReport",
                            ReportMethod.FullHTTPExportFilename));
                    }
                }

                // Disposed whether output succeeded or failed. After this, rpt and ReportMethod
                // are null, so nothing later in this method may use them.
                rpt.Dispose();
                rpt = null;
                ReportMethod = null;


                if (exception != null)
                {
                    // The error message depends on the target: the printer target gets the
                    // printing error, and export gets the running error.
                    LogTools.Add(LogTools.eType.FatalError, exception.Message, Global.GetFormatedException(exception, PageRequest));
                    ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Error, -1, -1,
                        (Convert.ToByte(this.ddlSendTo.SelectedValue) == ((byte)Web.eReportSendTo.Printer)) ? Resource.GetString("ReportErrorPrinting") : Resource.GetString("ReportErrorRunning"),
                        false, false);
                    return;
                }
            }
            else // Error on process rpt
            {
                // runRpt failed, so nothing was output and rpt is not disposed on this path.
                LogTools.Add(LogTools.eType.FatalError, exception.Message, Global.GetFormatedException(exception, PageRequest));
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Error, -1, -1, Resource.GetString("ReportErrorRunning"), false, false);
                return;
            }


            // An export leaves a script that opens the report window and closes the progress box.
            // Printing leaves none, so the box is only closed.
            if (!string.IsNullOrEmpty(javascriptToExecute))
            {
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.ExecuteScriptAndClose, 2, 2, "", false, false, javascriptToExecute);
            }
            else
            {
                // Only Close Progress Modal Popup
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Close, 2, 2, "", false, false, "");
            }
        }


        /// <summary>
        /// Builds the report: one row per line of closed, not deleted customer sale documents in
        /// the chosen period and ranges, with the customer, the article and the attributes of its
        /// matrix (dimensions) and serial numbers, optionally only for articles whose matrix has
        /// the chosen dimension (and attribute). Rows are grouped by customer.
        /// </summary>
        private void runRpt(DorneTiaDataContext reportCompanyDatabase)
        {
            // Clears any message left by an earlier run.
            wucMessagePanel1.ClearMessage();

            // Empty range boxes take the broad bounds that BindReport fills in, and a range equal
            // to those bounds is not filtered.
            if (string.IsNullOrEmpty(familyFromCode)) familyFromCode = "0";
            if (string.IsNullOrEmpty(familyToCode)) familyToCode = "999999";
            if (string.IsNullOrEmpty(subFamilyFromCode)) subFamilyFromCode = "0";
            if (string.IsNullOrEmpty(subFamilyToCode)) subFamilyToCode = "999999";
            if (string.IsNullOrEmpty(subSubFamilyFromCode)) subSubFamilyFromCode = "0";
            if (string.IsNullOrEmpty(subSubFamilyToCode)) subSubFamilyToCode = "999999";
            // The article, user and sales person ranges have no lower default. An empty From stays
            // empty, which already passes every code in the string comparisons below.
            if (string.IsNullOrEmpty(articleToCode)) articleToCode = "ZZZZZZZZZZZZZZZZZZZZZ";
            if (string.IsNullOrEmpty(warehouseFromCode)) warehouseFromCode = "0";
            if (string.IsNullOrEmpty(warehouseToCode)) warehouseToCode = "9999";
            if (string.IsNullOrEmpty(customerFromCode)) customerFromCode = "0";
            if (string.IsNullOrEmpty(customerToCode)) customerToCode = "9999999";
            if (string.IsNullOrEmpty(terminalFromCode)) terminalFromCode = "0";
            if (string.IsNullOrEmpty(terminalToCode)) terminalToCode = "9999";
            if (string.IsNullOrEmpty(userToCode)) userToCode = "ZZZZZZZZZZ";
            if (string.IsNullOrEmpty(salesPersonToCode)) salesPersonToCode = "ZZZ";

            // The helpers use the same context as the report query, so the lookups read the chosen
            // database. KeepContentInCache is turned on before the per-line lookups in the loop.
            BFCalculation bfCalculation = new BFCalculation(reportCompanyDatabase, generalConfiguration);
            BFCurrency bfCurrency = new BFCurrency(reportCompanyDatabase);
            BFDocument bfDocument = new BFDocument(reportCompanyDatabase, generalConfiguration);
            bfDocument.KeepContentInCache();
            bfArticle = new BFArticle(reportCompanyDatabase, generalConfiguration);

            Currency localCurrency = bfCurrency.GetCurrencyInfo(generalConfiguration.LocalCurrencyID);
            // Totals are converted into reportCurrency. That is the local currency for
            // installation values, otherwise the currency whose code was typed in the form.
            Currency reportCurrency = currencyToUse == ReportTools.eCurrencyToUse.InstallationValues ? localCurrency : bfCurrency.GetCurrencyFromCode(currencyCode);

            // The base query takes closed, not deleted customer sale documents in [fromDate,
            // toDate). It stays a query, so each Where below narrows the single database query
            // that ToList runs later.
            var lines = reportCompanyDatabase.ViewReportDocumentDetails
                .Where(vrdd => vrdd.DocumentDate >= fromDate && vrdd.DocumentDate < toDate &&
                               vrdd.TransactionType == (byte)eTransactionType.Sale &&
                               vrdd.EntityType == (byte)eEntityType.Customer &&
                               vrdd.IsDeleted == false && vrdd.IsClosed == true);

            // Each range filter is added only when the range differs from its default bounds, so
            // the default form adds no condition for that field. Article codes are compared as
            // strings; for example, From 'A' To 'B' keeps 'A10' and 'B' but not 'B1'.
            if (articleFromCode != "" || articleToCode != "ZZZZZZZZZZZZZZZZZZZZZ")
            {
                lines = lines.Where(vrdd => string.Compare(vrdd.ArticleCode, articleFromCode) >= 0 && string.Compare(vrdd.ArticleCode, articleToCode) <= 0);
            }

            if (familyFromCode != "0" || familyToCode != "999999")
            {
                // Numeric ranges are parsed here. A non-numeric code throws, and ProcessReport
                // catches that and reports a run error.
                int fromFamily = Convert.ToInt32(familyFromCode), toFamily = Convert.ToInt32(familyToCode);
                lines = lines.Where(vrdd => vrdd.FamilyCode >= fromFamily && vrdd.FamilyCode <= toFamily);
            }

            if (subFamilyFromCode != "0" || subFamilyToCode != "999999")
            {
                int fromSubFamily = Convert.ToInt32(subFamilyFromCode), toSubFamily = Convert.ToInt32(subFamilyToCode);
                // Lines without a subfamily count as subfamily 0. They stay in a range starting at
                // 0 and drop out of any range starting above 0.
                lines = lines.Where(vrdd => (vrdd.SubFamilyCode ?? 0) >= fromSubFamily && (vrdd.SubFamilyCode ?? 0) <= toSubFamily);
            }

            if (subSubFamilyFromCode != "0" || subSubFamilyToCode != "999999")
            {
                int fromSubSubFamily = Convert.ToInt32(subSubFamilyFromCode), toSubSubFamily = Convert.ToInt32(subSubFamilyToCode);
                lines = lines.Where(vrdd => (vrdd.SubSubFamilyCode ?? 0) >= fromSubSubFamily && (vrdd.SubSubFamilyCode ?? 0) <= toSubSubFamily);
            }

            if (warehouseFromCode != "0" || warehouseToCode != "9999")
            {
                int fromWarehouse = Convert.ToInt32(warehouseFromCode), toWarehouse = Convert.ToInt32(warehouseToCode);
                lines = lines.Where(vrdd => vrdd.WarehouseSourceCode >= fromWarehouse && vrdd.WarehouseSourceCode <= toWarehouse);
            }

            if (terminalFromCode != "0" || terminalToCode != "9999")
            {
                int fromTerminal = Convert.ToInt32(terminalFromCode), toTerminal = Convert.ToInt32(terminalToCode);
                lines = lines.Where(vrdd => vrdd.TerminalCode >= fromTerminal && vrdd.TerminalCode <= toTerminal);
            }

            if (customerFromCode != "0" || customerToCode != "9999999")
            {
                int fromCustomer = Convert.ToInt32(customerFromCode), toCustomer = Convert.ToInt32(customerToCode);
                // Lines without an entity code count as customer 0, in the same way as a missing
                // subfamily.
                lines = lines.Where(vrdd => (vrdd.EntityCode ?? 0) >= fromCustomer && (vrdd.EntityCode ?? 0) <= toCustomer);
            }

            if (userFromCode != "" || userToCode != "ZZZZZZZZZZ")
            {
                lines = lines.Where(vrdd => string.Compare(vrdd.UserLogin, userFromCode) >= 0 && string.Compare(vrdd.UserLogin, userToCode) <= 0);
            }

            if (salesPersonFromCode != "" || salesPersonToCode != "ZZZ")
            {
                // A missing sales person code counts as the empty string, so such lines pass only
                // when the From box is empty.
                lines = lines.Where(vrdd => string.Compare(vrdd.SalesPersonCode ?? "", salesPersonFromCode) >= 0 && string.Compare(vrdd.SalesPersonCode ?? "", salesPersonToCode) <= 0);
            }

            (List<string> valuesList, bool isAllSelected) selectedShippingTypes = bfReports.GetSelectedOptions(ddlShippingTypes, false);
            if (!selectedShippingTypes.isAllSelected)
            {
                // The shipping type filter applies only when not every option is selected. A line
                // without a shipping type matches only an empty code in the list.
                lines = lines.Where(vrdd => selectedShippingTypes.valuesList.Contains(vrdd.ShippingTypeCode ?? ""));
            }

            // The document type filter always applies: only the chosen types are reported.
            (List<string> valuesList, bool isAllSelected) selectedDocumentTypeCodes = bfReports.GetSelectedOptions(ddlDocumentType, false);
            lines = lines.Where(vrdd => selectedDocumentTypeCodes.valuesList.Contains(vrdd.DocumentTypeCode));

            (List<string> valuesList, bool isAllSelected) selectedCurrencyCodes = bfReports.GetSelectedOptions(ddlCurrencies, false);
            if (!selectedCurrencyCodes.isAllSelected)
            {
                // Like shipping types, currencies filter only on a partial selection.
                lines = lines.Where(vrdd => selectedCurrencyCodes.valuesList.Contains(vrdd.CurrencyCode));
            }

            // A menu is counted either as the menu article or as its components, never both.
            if (articlesOfTypeMenu == ReportTools.eArticlesOfTypeMenu.ShowMenu)
                lines = lines.Where(vrdd => vrdd.DocumentDetailInternalType != (byte)eDocumentDetailInternalType.MenuComponent);
            else
                lines = lines.Where(vrdd => vrdd.DocumentDetailInternalType != (byte)eDocumentDetailInternalType.MenuArticle);

            // With a dimension chosen, only articles whose matrix has one of its attributes (or the
            // chosen attribute) are reported.
            int dimensionID = Convert.ToInt32(ddlArticleDimension.SelectedValue);
            // An attribute is used only when a dimension is chosen and the attribute list has a
            // value. The list has no blank item, so a dimension with active attributes always
            // yields a selected one. All the dimension's attribute IDs, inactive included, are
            // used only when the list is empty.
            int dimensionAttributeID = dimensionID != 0 && !string.IsNullOrEmpty(ddlArticleDimensionAttribute.SelectedValue) ? Convert.ToInt32(ddlArticleDimensionAttribute.SelectedValue) : 0;
            List<int> dimensionAttributes = dimensionAttributeID != 0
                ? new List<int> { dimensionAttributeID }
                : reportCompanyDatabase.DimensionAttributes.Where(da => da.DimensionID == dimensionID).Select(da => da.ID).ToList();

            if (dimensionID != 0)
            {
                // A matrix qualifies when any of its nine attribute slots holds one of the IDs,
                // with empty slots counted as 0. matrixes stays a query, so it is composed into
                // the lines query rather than loaded on its own.
                var matrixes = reportCompanyDatabase.ArticleMatrixes.Where(am =>
                    dimensionAttributes.Contains(am.DimensionAttribute1ID ?? 0) || dimensionAttributes.Contains(am.DimensionAttribute2ID ?? 0) ||
                    dimensionAttributes.Contains(am.DimensionAttribute3ID ?? 0) || dimensionAttributes.Contains(am.DimensionAttribute4ID ?? 0) ||
                    dimensionAttributes.Contains(am.DimensionAttribute5ID ?? 0) || dimensionAttributes.Contains(am.DimensionAttribute6ID ?? 0) ||
                    dimensionAttributes.Contains(am.DimensionAttribute7ID ?? 0) || dimensionAttributes.Contains(am.DimensionAttribute8ID ?? 0) ||
                    dimensionAttributes.Contains(am.DimensionAttribute9ID ?? 0)).Select(am => am.ID);
                // Whenever a dimension is chosen, lines without an article matrix are dropped.
                lines = lines.Where(vrdd => vrdd.ArticleMatrixID != null && matrixes.Contains(vrdd.ArticleMatrixID.Value));
            }

            // Caches attribute designations by matrix ID, so each matrix is looked up through
            // bfArticle once per run however many lines share it.
            Dictionary<int, string> matrixDesignations = new Dictionary<int, string>();

            // ToList runs the filtered query once. Each line then costs further reads for its
            // header, its serial numbers and its currency.
            foreach (ViewReportDocumentDetail line in lines.ToList())
            {
                // A tare document reverses the sign of its lines.
                string reportOperationType = line.ReportOperationType;
                // For example, a tare line with '+' is added with '-', so its quantity and total
                // become negative in the report.
                if (line.IsTare)
                    reportOperationType = line.ReportOperationType == "+" ? "-" : "+";

                // Single requires exactly one header for the line; none or several throws and ends
                // the run through ProcessReport's error path. The header supplies the visual
                // document number shown after the document type code.
                DocumentHeader documentHeader = reportCompanyDatabase.DocumentHeaders.Single(dh => dh.ID == line.DocumentHeaderID);
                string formattedDocumentInfo = string.Format("{0} {1}", line.DocumentTypeCode, bfDocument.GetDocumentNumberInVisualFormat(CurrentSession.CompanyCertificationCountry, documentHeader));

                string matrixDesignation = "";
                if (line.ArticleMatrixID != null)
                {
                    if (!matrixDesignations.TryGetValue(line.ArticleMatrixID.Value, out matrixDesignation))
                    {
                        matrixDesignation = bfArticle.GetMatrixAttributesDesignation(line.ArticleMatrixID.Value);
                        matrixDesignations.Add(line.ArticleMatrixID.Value, matrixDesignation);
                    }
                }

                // The serial numbers of the line are shown as their range: the first and the last.
                List<string> serialNumbers = reportCompanyDatabase.DocumentDetailSerialNumbers.Where(sn => sn.DocumentDetailID == line.DocumentDetailID).Select(sn => sn.SerialNumber).ToList().OrderBy(sn => sn).ToList();
                // The serial numbers are sorted in memory after ToList. For example, S7, S2 and S5
                // sort to S2, S5, S7 and show as 'S2 - S7'. A single serial shows alone, and none
                // gives an empty string.
                string serialNumberRange = serialNumbers.Count == 0 ? "" : serialNumbers.Count == 1 ? serialNumbers[0] : serialNumbers.First() + " - " + serialNumbers.Last();

                // The line's document currency is the source of the total's conversion below.
                Currency documentCurrency = bfCurrency.GetCurrencyInfo(line.DocumentCurrencyID);

                // BaseQuantity is the quantity times the unit's absolute value; for example, 2 of
                // a unit with value 12 gives 24. Total converts the line total without taxes from
                // the document currency into reportCurrency, passing the triangulation price
                // twice. Nullable family and entity fields become 0 or an empty string here.
                AddArticleValues(new cArticleMovement
                                 {
                                     ArticleMatrixID = line.ArticleMatrixID,
                                     ArticleCode = line.ArticleCode,
                                     ArticleDesignation = line.ArticleDesignation,
                                     FamilyCode = line.FamilyCode,
                                     FamilyDesignation = line.FamilyDesignation,
                                     SubFamilyCode = line.SubFamilyCode ?? 0,
                                     SubFamilyDesignation = line.SubFamilyDesignation ?? "",
                                     SubSubFamilyCode = line.SubSubFamilyCode ?? 0,
                                     SubSubFamilyDesignation = line.SubSubFamilyDesignation ?? "",
                                     UnitCode = line.UnitCode,
                                     Quantity = line.Quantity,
                                     BaseQuantity = line.Quantity * line.UnitAbsoluteValue,
                                     Total = bfCalculation.ConvertCurrency(documentCurrency, line.TotalWithoutTaxes, reportCurrency, eCurrencyRoundType.Document, eCurrencyPriceType.Sale, line.TriangulationCurrencyPrice, line.TriangulationCurrencyPrice),
                                     EntityCode = line.EntityCode ?? 0,
                                     EntityName = line.EntityName,
                                     EntityTaxPayerID = line.EntityTaxPayerID,
                                     DocumentDate = line.DocumentDate.ToShortDateString(),
                                     ArticleMatrixAttributesDesignation = matrixDesignation,
                                     SerialNumberRange = serialNumberRange
                                 },
                                 reportOperationType,
                                 formattedDocumentInfo);
            }

            // Many dimensions make the attributes column long, so the landscape layout is used.
            if (CompanyDatabase.Dimensions.Count(d => d.IsActive) >= NUMBER_OF_DIMENSIONS_TO_CHANGE_TO_LANDSCAPE_REPORT)
            {
                // The count is taken on CompanyDatabase, not on the report context. Because
                // this.report changes here, the export and the report window in ProcessReport use
                // the landscape name too.
                report = reportLandscape;
            }

            // The layout is loaded after choosing portrait or landscape. When the custom choice is
            // Yes, the company's custom file for that name is requested.
            ReportMethod.LoadLayout(rpt, PathTools.GetFullReportName(PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, report, Convert.ToByte(ddlCustomReport.SelectedValue) == (byte)eYesNo.Yes));
            rpt.Document.Printer.PrinterName = "";

            // Rows are grouped by customer, then listed by article, on codes or names as chosen.
            if (Convert.ToByte(ddlOrder.SelectedValue) == (byte)ReportTools.eOrderBy.Code)
                rpt.DataSource = listArticleMovements.OrderBy(l => l.EntityCode).ThenBy(l => l.ArticleCode).ThenBy(l => l.ArticleMatrixAttributesDesignation).ToList();
            else
                rpt.DataSource = listArticleMovements.OrderBy(l => l.EntityName).ThenBy(l => l.EntityCode).ThenBy(l => l.ArticleDesignation).ThenBy(l => l.ArticleMatrixAttributesDesignation).ToList();
            // When sorting by designation, customers with the same name are kept apart by their
            // code before their articles are listed. Restart is called after the data source has
            // been set.
            rpt.Restart();

            // Passes the page resources to the report.
            ResourceTools.SetResource(Resource, rpt);

            ReportMethod.SetReportLabelContent(rpt, "lblHeader", CurrentSession.Company.ComercialDesignation);
            // The header labels show the company name, the run time, and number formats from the
            // quantity decimals setting and the report currency's document decimals.
            ReportMethod.SetReportLabelContent(rpt, "lblDateTime", DateTime.Now.ToString());
            ReportMethod.SetReportLabelContent(rpt, "lblQuantityFormat", Global.GetQuantityStringFormat(generalConfiguration.QuantityNumberOfDecimals));
            ReportMethod.SetReportLabelContent(rpt, "lblValueFormat", Global.GetValueStringFormat(reportCurrency.DocumentDecimals));

            // The criteria lines are cleared, added in order, then applied to rpt before it runs.
            // The ranges shown are the values after the defaults were filled in, so an empty
            // family box shows as 0 to 999999.
            ReportMethod.ClearDynamicQuery();
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromDate") + " " + txtFromDate.Text + " " + Resource.GetString("ReportToDate") + " " + txtToDate.Text);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromFamily") + " " + familyFromCode + " " + Resource.GetString("ReportToFamily") + " " + familyToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromSubFamily") + " " + subFamilyFromCode + " " + Resource.GetString("ReportToSubFamily") + " " + subFamilyToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromSubSubFamily") + " " + subSubFamilyFromCode + " " + Resource.GetString("ReportToSubSubFamily") + " " + subSubFamilyToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromArticle") + " " + articleFromCode + " " + Resource.GetString("ReportToArticle") + " " + articleToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromWarehouseCode") + " " + warehouseFromCode + " " + Resource.GetString("ReportToWarehouse") + " " + warehouseToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromTerminal") + " " + terminalFromCode + " " + Resource.GetString("ReportToTerminal") + " " + terminalToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromCustomer") + " " + customerFromCode + " " + Resource.GetString("ReportToCustomer") + " " + customerToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportDocumentTypes") + ": " + bfReports.GetDropdownListSelectionString(selectedDocumentTypeCodes.valuesList));
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportUserFrom") + " " + userFromCode + " " + Resource.GetString("ReportToUser") + " " + userToCode);

            // The sales person and currency criteria are printed only when their rows are visible,
            // which depends on the licence checks in Page_Load.
            if (TRSalesPerson.Visible)
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromSalesPerson") + " " + salesPersonFromCode + " " + Resource.GetString("ReportToSalesPerson") + " " + salesPersonToCode);
            }

            ReportMethod.AddDynamicQuery(Resource.GetString("ReportShippingTypes") + ": " + bfReports.GetDropdownListSelectionString(selectedShippingTypes.valuesList));

            if (TRCurrencyCode.Visible)
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportCurrencies") + ": " + bfReports.GetDropdownListSelectionString(selectedCurrencyCodes.valuesList));
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportCurrency") + " : " + (currencyToUse == ReportTools.eCurrencyToUse.InstallationValues ? Resource.GetString("ReportCurrencyLocal") : currencyCode));
            }

            if (dimensionID != 0)
            {
                // The attribute name is appended only when a single attribute was used for the
                // filter.
                ReportMethod.AddDynamicQuery(Resource.GetString("ArticleMatrixDimensions") + ": " + ddlArticleDimension.SelectedItem.Text + (dimensionAttributeID != 0 ? " " + ddlArticleDimensionAttribute.SelectedItem.Text : ""));
            }

            ReportMethod.AddDynamicQuery(Resource.GetString("ReportArticlesOfTypeMenu") + " : " + (articlesOfTypeMenu == ReportTools.eArticlesOfTypeMenu.ShowMenu ? Resource.GetString("ArticlesOfTypeMenuShowMenu") : Resource.GetString("ArticlesOfTypeMenuShowComponents")));
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportOrderBy") + " " + ddlOrder.SelectedItem.Text);

            // Notes on the report when it was read from a read-only database.
            if (IsReadOnlyDatabase(reportCompanyDatabase))
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportUsingReadOnlyDatabase"));
            }

            ReportMethod.ApplyDynamicQuery(rpt);
            // The report is run here, before ProcessReport prints or exports it.
            rpt.Run(false);
        }

        #region Filters Logic

        protected void txtFromFamilyCode_TextChanged(object sender, System.EventArgs e)
        {
            // Copying From into To turns a single typed family code into a one-family range, which
            // ChangedFamilyFilter needs before it enables the subfamily fields.
            this.txtToFamilyCode.Text = this.txtFromFamilyCode.Text;
            this.ChangedFamilyFilter();
            this.txtToFamilyCode.Focus();
        }

        protected void txtToFamilyCode_TextChanged(object sender, System.EventArgs e)
        {
            // Re-runs the family check whenever To changes, so a To that no longer matches From
            // disables the lower levels.
            this.ChangedFamilyFilter();
            if (txtFromSubFamilyCode.Enabled)
            {
                this.txtToFamilyCode.Focus();
            }
        }

        /// <summary>
        /// Enables the subfamily inputs only when From and To hold the same family code and that
        /// family exists. In every case, the subfamily and sub-subfamily boxes are emptied and the
        /// sub-subfamily inputs disabled, so runRpt treats those levels as unfiltered until they
        /// are chosen again.
        /// </summary>
        private void ChangedFamilyFilter()
        {
            DorneTia.Family oFamily = null;

            //Se há o mesmo código nos dois campos, então aplica-se o Filtro
            if (this.txtFromFamilyCode.Text.Length > 0 && this.txtFromFamilyCode.Text == this.txtToFamilyCode.Text)
            {
                // The family is matched by comparing FamilyCode.ToString() with the text, so only
                // an exact string match finds it.
                IQueryable<DorneTia.Family> oTableFamily = CompanyDatabase.Families
                        .Where(f => f.FamilyCode.ToString() == this.txtFromFamilyCode.Text);
                if (oTableFamily.Any())
                {
                    oFamily = oTableFamily.First();
                }
            }

            this.txtFromSubFamilyCode.Enabled = oFamily != null;
            this.wucHelpListFromSubFamilyCode.Visible = oFamily != null;
            this.txtToSubFamilyCode.Enabled = oFamily != null;
            this.wucHelpListToSubFamilyCode.Visible = oFamily != null;
            this.txtFromSubFamilyCode.Text = "";
            this.txtToSubFamilyCode.Text = "";
            this.txtFromSubSubFamilyCode.Text = "";
            this.txtToSubSubFamilyCode.Text = "";
            this.txtFromSubSubFamilyCode.Enabled = false;
            this.wucHelpListFromSubSubFamilyCode.Visible = false;
            this.txtToSubSubFamilyCode.Enabled = false;
            this.wucHelpListToSubSubFamilyCode.Visible = false;

            //Ativa os Filtros
            if (oFamily != null)
            {
                // All four keys are written together. ApplySubFamilyFilter checks only the first
                // key and reads the other three, so the keys must stay in step. The custom query
                // limits the help lists to subfamilies of this family's ID.
                Session["FamilyReport.wucHelpListFromSubFamilyCode.CustomQuery"] = string.Format("FamilyID={0}", oFamily.ID);
                Session["FamilyReport.wucHelpListFromSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString(
                    "ReportFamilyFilterFromSubFamilyCodeHelp", oFamily.Designation);
                Session["FamilyReport.wucHelpListToSubFamilyCode.CustomQuery"] = string.Format("FamilyID={0}", oFamily.ID);
                Session["FamilyReport.wucHelpListToSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString(
                    "ReportFamilyFilterToSubFamilyCodeHelp", oFamily.Designation);
                ApplySubFamilyFilter();
            }
        }

        /// <summary>
        /// Gives both subfamily help lists the stored query and title, then refreshes them. Without
        /// stored keys, as on first load after Page_Load cleared them, it does nothing.
        /// </summary>
        private void ApplySubFamilyFilter()
        {

            if (Session["FamilyReport.wucHelpListFromSubFamilyCode.CustomQuery"] != null)
            {
                this.wucHelpListFromSubFamilyCode.CustomQuery = Session["FamilyReport.wucHelpListFromSubFamilyCode.CustomQuery"].ToString();
                this.wucHelpListFromSubFamilyCode.TitleOrResourceID = Session["FamilyReport.wucHelpListFromSubFamilyCode.TitleOrResourceID"].ToString();
                this.wucHelpListFromSubFamilyCode.Update();

                this.wucHelpListToSubFamilyCode.CustomQuery = Session["FamilyReport.wucHelpListToSubFamilyCode.CustomQuery"].ToString();
                this.wucHelpListToSubFamilyCode.TitleOrResourceID = Session["FamilyReport.wucHelpListToSubFamilyCode.TitleOrResourceID"].ToString();
                this.wucHelpListToSubFamilyCode.Update();
            }
        }

        protected void txtFromSubFamilyCode_TextChanged(object sender, System.EventArgs e)
        {
            // This follows the family level: a single subfamily code becomes a one-subfamily
            // range.
            this.txtToSubFamilyCode.Text = this.txtFromSubFamilyCode.Text;
            this.ChangedSubFamilyFilter();
            this.txtToSubFamilyCode.Focus();
        }

        protected void txtToSubFamilyCode_TextChanged(object sender, System.EventArgs e)
        {
            // A changed To subfamily re-runs the subfamily check, which disables the sub-subfamily
            // inputs when From and To differ.
            this.ChangedSubFamilyFilter();
            if (txtFromSubFamilyCode.Enabled)
            {
                this.txtToFamilyCode.Focus();
            }
        }

        /// <summary>
        /// Enables the sub-subfamily inputs only when the family and the subfamily are both found.
        /// They are always emptied. The stored help-list query limits them to the found subfamily's
        /// ID.
        /// </summary>
        private void ChangedSubFamilyFilter()
        {
            //Família
            DorneTia.Family oFamily = null;
            // The family is looked up again from the From family box alone, because the family
            // found in ChangedFamilyFilter is not kept between requests.
            IQueryable<DorneTia.Family> oTableFamily = CompanyDatabase.Families
                    .Where(f => f.FamilyCode.ToString() == this.txtFromFamilyCode.Text);
            if (oTableFamily.Any())
            {
                oFamily = oTableFamily.First();
            }
            //Subfamília
            DorneTia.SubFamily oSubFamily = null;

            //Se há o mesmo código nos dois campos, então aplica-se o Filtro
            if (oFamily != null && this.txtFromSubFamilyCode.Text.Length > 0 && this.txtFromSubFamilyCode.Text == this.txtToSubFamilyCode.Text)
            {
                // The match also requires this family's ID, so a matching code from another family
                // is not taken.
                IQueryable<DorneTia.SubFamily> oTableSubFamily = CompanyDatabase.SubFamilies
                        .Where(sf => sf.Code.ToString() == this.txtFromSubFamilyCode.Text && sf.FamilyID == oFamily.ID);
                if (oTableSubFamily.Any())
                {
                    oSubFamily = oTableSubFamily.First();
                }
            }

            this.txtFromSubSubFamilyCode.Enabled = oSubFamily != null;
            this.wucHelpListFromSubSubFamilyCode.Visible = oSubFamily != null;
            this.txtToSubSubFamilyCode.Enabled = oSubFamily != null;
            this.wucHelpListToSubSubFamilyCode.Visible = oSubFamily != null;
            this.txtFromSubSubFamilyCode.Text = "";
            this.txtToSubSubFamilyCode.Text = "";

            //Ativa os Filtros
            if (oSubFamily != null)
            {
                Session["FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery"] = string.Format("SubFamilyID={0}", oSubFamily.ID);
                Session["FamilyReport.wucHelpListFromSubSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString(
                    "ReportFamilyFilterFromSubSubFamilyCodeHelp", oFamily.Designation, oSubFamily.Designation);
                Session["FamilyReport.wucHelpListToSubSubFamilyCode.CustomQuery"] = string.Format("SubFamilyID={0}", oSubFamily.ID);
                Session["FamilyReport.wucHelpListToSubSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString(
                    "ReportFamilyFilterToSubSubFamilyCodeHelp", oFamily.Designation, oSubFamily.Designation);
                ApplySubSubFamilyFilter();
            }
        }

        /// <summary>
        /// Works like ApplySubFamilyFilter, but for the sub-subfamily help lists and their Session
        /// keys.
        /// </summary>
        private void ApplySubSubFamilyFilter()
        {

            if (Session["FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery"] != null)
            {
                this.wucHelpListFromSubSubFamilyCode.CustomQuery = Session["FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery"].ToString();
                this.wucHelpListFromSubSubFamilyCode.TitleOrResourceID = Session["FamilyReport.wucHelpListFromSubSubFamilyCode.TitleOrResourceID"].ToString();
                this.wucHelpListFromSubSubFamilyCode.Update();

                this.wucHelpListToSubSubFamilyCode.CustomQuery = Session["FamilyReport.wucHelpListToSubSubFamilyCode.CustomQuery"].ToString();
                this.wucHelpListToSubSubFamilyCode.TitleOrResourceID = Session["FamilyReport.wucHelpListToSubSubFamilyCode.TitleOrResourceID"].ToString();
                this.wucHelpListToSubSubFamilyCode.Update();
            }
        }

        protected void txtFromSubSubFamilyCode_TextChanged(object sender, System.EventArgs e)
        {
            // At the last level, From is copied into To and focus moves on, with no further filter
            // to enable.
            this.txtToSubSubFamilyCode.Text = this.txtFromSubSubFamilyCode.Text;
            this.txtToSubSubFamilyCode.Focus();
        }

        #endregion

        protected void ddlSendTo_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Sizes the form window and sets the export controls for the chosen target. exportRow
            // and ddlDocType are passed by reference along with ReportMethod and the fields panel.
            // Page_Load also calls this on first load.
            ReportTools.ReportMethods.SetReportsFormWindowSize(640, 500, this, PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number,
                this.report, (Web.eReportSendTo)Convert.ToByte(this.ddlSendTo.SelectedValue),
                ref this.exportRow, ref this.ddlDocType, ReportMethod, this.panelFormFields);
        }

        #region Article dimensions functions

        protected void ddlArticleDimension_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Rebuilds the attribute list whenever the chosen dimension changes.
            this.GetArticleDimensionAttributes(this.ddlArticleDimension.SelectedValue);
        }

        /// <summary>
        /// Preenche o dropdownlist de atributos da dimensão artigo
        /// </summary>
        /// <param name="selectedDimension"></param>
        private void GetArticleDimensionAttributes(string selectedDimension)
        {
            try
            {
                // The list is always cleared first. For dimension 0, the attribute cells are
                // hidden and the list stays empty, which runRpt reads as no attribute. Otherwise
                // only active attributes of the dimension are listed, by designation. Any
                // exception is swallowed and leaves the list as far as it was filled.
                this.ddlArticleDimensionAttribute.Items.Clear();
                int dimensionID = Convert.ToInt32(selectedDimension);

                if (dimensionID != 0)
                {
                    this.TDArticleDimensionAttributeLabel.Visible = true;
                    this.TDArticleDimensionAttributeDdl.Visible = true;
                }
                else
                {
                    this.TDArticleDimensionAttributeLabel.Visible = false;
                    this.TDArticleDimensionAttributeDdl.Visible = false;
                    return;
                }

                foreach (DorneTia.DimensionAttribute oDimAtt in 
                    CompanyDatabase.DimensionAttributes
                        .Where(da => da.DimensionID == dimensionID && da.IsActive == true)
                        .OrderBy(da => da.Designation))
                {
                    this.ddlArticleDimensionAttribute.Items.Add(new ListItem(oDimAtt.Designation, oDimAtt.ID.ToString()));
                }
            }
            catch { }
        }

        #endregion

        #region Class

        /// <summary>
        /// One report row. runRpt sorts a list of these and binds it as the report's data source.
        /// </summary>
        private class cArticleMovement
        {
            public int ID;
            public eArticleType ArticleType;

            public int? ArticleMatrixID { get; set; }
            public string ArticleCode { get; set; }
            public string ArticleDesignation { get; set; }
            public int FamilyCode { get; set; }
            public string FamilyDesignation { get; set; }
            public int? SubFamilyCode { get; set; }
            public string SubFamilyDesignation { get; set; }
            public int? SubSubFamilyCode { get; set; }
            public string SubSubFamilyDesignation { get; set; }
            public string UnitCode { get; set; }
            /// <summary>
            /// Quantity, BaseQuantity and Total carry the sign set by AddArticleValues, negative
            /// for '-' lines.
            /// </summary>
            public double Quantity { get; set; }
            public double BaseQuantity { get; set; }
            public decimal Total { get; set; }
            public int EntityCode { get; set; }
            public string EntityName { get; set; }
            public string EntityTaxPayerID { get; set; }
            /// <summary>
            /// Document holds the document type code followed by the visual number, and
            /// DocumentDate holds the short date string; runRpt formats both.
            /// </summary>
            public string Document { get; set; }
            public string DocumentDate { get; set; }
            public string ArticleMatrixAttributesDesignation { get; set; }
            public string SerialNumberRange { get; set; }
        }

        #endregion

        /// <summary>
        /// Fills the range boxes with the same bounds that runRpt treats as no filter. Changing a
        /// value here means changing the matching check in runRpt, or the default form would start
        /// filtering. The article, user and sales person ranges start with an empty From.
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
            txtCustomerFromCode.Text = "0";
            txtCustomerToCode.Text = "9999999";
            txtTerminalFromCode.Text = "0";
            txtTerminalToCode.Text = "9999";
            txtUserFrom.Text = "";
            txtUserTo.Text = "ZZZZZZZZZZ";
            txtSalesPersonFromCode.Text = "";
            txtSalesPersonToCode.Text = "ZZZ";
        }

    }
}
