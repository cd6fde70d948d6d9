/*
 * Builds a currency listing report with ActiveReports from the currencies, order, active filter
 * and output target the user picks on this page. OnInit routes Confirm clicks to
 * wucButton_OnCommand, and Page_Load fills the dropdowns on first load and resizes the window on
 * every request. A valid Confirm starts ProcessReport on a new thread. ProcessReport reads the
 * order and show choices, runs runRpt against a read-only database context for the working date
 * minus one day, and then prints or exports the result while reporting progress through
 * ProgressBox. ViewState keeps the window height, whether the export row's 20 pixels were added,
 * and a per-run counter that gives each report window its own name.
 */
using System;
using System.Linq;
using System.Text;
using System.Linq.Expressions;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using DataDynamics.ActiveReports;
using DevExpress.Web;
using Web;
using Web.ReportTools;
using Web.WebUserControls;
using System.Linq.Dynamic.Core;

namespace Web.MReports.Files
{
    public partial class Currency : WebUIBasePage
    {
        #region Fields
        #region Private fields
        /// <summary>
        /// Disposed and set to null by ProcessReport after output, together with ReportMethod, so
        /// each page instance serves a single run.
        /// </summary>
        ActiveReport rpt = new ActiveReport();
        ReportMethods ReportMethod = new ReportMethods();
        /// <summary>
        /// Used as the layout name, for the custom-file lookup, for the export name and as the
        /// window name prefix; for code ordering, report + "Code" gives "CurrencyCode", which
        /// matches the projected property.
        /// </summary>
        private string report = "Currency";

        Web.BusinessFunctions.BFReports bfReports;

        /// <summary>
        /// Both are set by ProcessReport from ddlOrder and ddlShow before runRpt reads them.
        /// </summary>
        private ReportTools.eOrderBy orderIndex;
        private ReportTools.eShow showIndex;
        #endregion;

        /// <summary>
        /// Captured on the request thread in wucButton_OnCommand so ProcessReport can add request
        /// details when it logs an exception.
        /// </summary>
        System.Web.HttpRequest PageRequest;
        #endregion

        #region Properties
        override public string PageOptionID
        {
            get
            {
                return "reportFileCurrencies";
            }
        }
        #endregion

        #region Methods
        #region Protected methods
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            AddCSS(CurrentSession.Style.jQueryMultiSelect);
            AddJS(CurrentSession.Script.JQueryMultiSelect);

            // Cancel gets a client-side close script in Page_Load, so only Confirm needs this
            // server handler.
            this.wucButtonConfirm.OnButtonClick += new wucButton.ButtonClickEvent(this.wucButton_OnCommand);

            ProgressBox.ProgressMessageBoxJavascriptFunction(this, this.Resource.GetString("ProgressBoxTitle"), "", "Confirm");
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Created on every request, postbacks included, because the Confirm handler, runRpt
            // and the dropdown script all use it.
            bfReports = new Web.BusinessFunctions.BFReports(CompanyDatabase, this.Resource);

            string currencyDropdownScript;
            
            if (!IsPostBack)
            {
                this.wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                this.wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
                this.wucButtonCancel.OnClick = Window.GetCloseScript();

                // Item values are the byte values of eReportSendTo, which later code converts back
                // with Convert.ToByte; the Printer option is offered only outside the SaaS model.
                this.ddlSendTo.Items.Add(new ListItem(this.Resource.GetString("ReportSendToScreen"), Convert.ToByte(eReportSendTo.Screen).ToString()));
                if (Global.ApplicationWorkingModel != eApplicationWorkingModel.SaaS)
                {
                    this.ddlSendTo.Items.Add(new ListItem(this.Resource.GetString("ReportSendToPrinter"), Convert.ToByte(eReportSendTo.Printer).ToString()));
                }
                this.ddlSendTo.Items.Add(new ListItem(this.Resource.GetString("ReportSendToFile"), Convert.ToByte(eReportSendTo.File).ToString()));
                ddlSendTo.SelectedValue = Convert.ToByte(eReportSendTo.Screen).ToString();

                // Run counter that ProcessReport increments before each report.
                this.ViewState["currencyWindowID"] = 0;

                // When a company-specific layout exists, the custom-report row is shown and index
                // 1 is selected; runRpt treats a value of 1 as "use the custom layout". The extra
                // row makes the window 237 pixels high instead of 217.
                if (PathTools.HasCustomVersionOfFile(PathTools.eContentType.ReportsFiles, CurrentSession.Company.Number, this.report))
                {
                    this.ViewState["windowHeight"] = 237;
                    this.customReportRow.Visible = true;
                    this.ddlCustomReport.SelectedIndex = 1;
                    Window.Resize(315, 237, false);
                }
                else
                {
                    this.ViewState["windowHeight"] = 217;
                    this.customReportRow.Visible = false;
                    this.ddlCustomReport.SelectedIndex = 0;
                    Window.Resize(315, 217, false);
                }

                HtmlImage AjaxProgress = (HtmlImage)this.UpdateProgress1.FindControl("AjaxProgress");
                if (AjaxProgress != null)
                {
                    AjaxProgress.Src = String.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);
                }

                // False means the 20 pixels for the export row have not been added to windowHeight
                // yet.
                this.ViewState["windowHeightHasChanged"] = false;

                bfReports.FillCurrencySelectOptions(ddlCurrencies);
            }

            // The flag keeps the 20-pixel change from repeating. Example: from 217, choosing File
            // gives 237 and sets the flag; later File postbacks stay at 237; switching back to
            // Screen subtracts 20 to return to 217.
            if (Convert.ToByte(this.ddlSendTo.SelectedValue) != Convert.ToByte(eReportSendTo.File))
            {
                if ((bool)this.ViewState["windowHeightHasChanged"])
                {
                    this.ViewState["windowHeight"] = (int)this.ViewState["windowHeight"] - 20;
                }
                this.exportRow.Visible = false;
                // Resets the document type when the export row is hidden, so the Screen output
                // uses the first format.
                this.ddlDocType.SelectedIndex = 0;
                Window.Resize(315, (int)this.ViewState["windowHeight"], false);
                this.ViewState["windowHeightHasChanged"] = false;
            }
            else
            {
                if (!(bool)this.ViewState["windowHeightHasChanged"])
                {
                    this.ViewState["windowHeight"] = (int)this.ViewState["windowHeight"] + 20;
                }
                this.exportRow.Visible = true;
                Window.Resize(315, (int)this.ViewState["windowHeight"], false);
                this.ViewState["windowHeightHasChanged"] = true;
            }

            OverrideFormKeyEscape(Window.GetCloseScript());

            // Registered on every load, partial postbacks included, so the multi-select is set up
            // again on the client after each update.
            currencyDropdownScript = bfReports.GetDropdownListClientScript(ddlCurrencies);
            ScriptManager.RegisterStartupScript(this, this.GetType(), "currenciesDropdownInitScript", currencyDropdownScript, true);
        }

        private void runRpt(DorneTia.DorneTiaDataContext reportCompanyDatabase)
        {
            string orderBy = "";
            string orderByDescr = "";
            string showDescr = Resource.GetString("ReportBothShow");

            this.wucMessagePanel1.ClearMessage();

            // The query stays composable until ToList in the report binding, so the filters and
            // ordering below are added before it runs.
            var data =
                from currency in reportCompanyDatabase.Currencies
                select new
                {
                    currency.CurrencyCode,
                    currency.Designation,
                    currency.SalePrice,
                    currency.PurchasePrice,
                    currency.TriangulationSalePrice,
                    currency.TriangulationPurchasePrice,
                    currency.IntegerSingular,
                    currency.IntegerPlural,
                    currency.DecimalSingular,
                    currency.DecimalPlural,
                    currency.ArticleRounding,
                    currency.DocumentRounding,
                    currency.ArticleDecimals,
                    currency.DocumentDecimals,
                    currency.IsActive,
                    currency.DBTimeStamp,
                    currency.NumberFormatType,
                    currency.NumberFormatDecimalSeparator,
                    currency.NumberFormatGroupSeparator
                };

            (System.Collections.Generic.List<string> Selections, bool AllSelected) selectedCurrencyCodes = bfReports.GetSelectedOptions(this.ddlCurrencies);

            // When every currency is selected no filter is added, so the query does not carry the
            // full code list.
            if (!selectedCurrencyCodes.AllSelected)
            {
                data = data.Where(ds => selectedCurrencyCodes.Selections.Contains(ds.CurrencyCode));
            }

            // orderBy is a property name for System.Linq.Dynamic.Core's string OrderBy; any other
            // value leaves both orderBy and orderByDescr empty.
            switch (this.orderIndex)
            {
                case ReportTools.eOrderBy.Code:
                    orderBy = report + "Code";
                    orderByDescr = String.Format(this.Resource.GetString("CurrencyCode"));
                    break;
                case ReportTools.eOrderBy.Designation:
                    orderBy = "Designation";
                    orderByDescr = String.Format(this.Resource.GetString("CurrencyDesignation"));
                    break;
                default:
                    break;
            }

            // Any other value leaves the default "both" description and adds no IsActive filter.
            switch (this.showIndex)
            {
                case ReportTools.eShow.Active:
                    data = data.Where(ds => ds.IsActive == true);
                    showDescr = String.Format(this.Resource.GetString("ReportActiveShow"));
                    break;
                case ReportTools.eShow.Inactive:
                    data = data.Where(ds => ds.IsActive == false);
                    showDescr = String.Format(this.Resource.GetString("ReportInActiveShow"));
                    break;
                default:
                    break;
            }

            data = data.OrderBy(orderBy);

            // Chooses the company's custom layout file when ddlCustomReport's value is 1, and the
            // standard layout otherwise.
            ReportMethod.LoadLayout(rpt, PathTools.GetFullReportName(PathTools.eContentType.ReportsFiles, CurrentSession.Company.Number, report, Convert.ToByte(this.ddlCustomReport.SelectedValue) == 1));
            rpt.Document.Printer.PrinterName = "";
            // ToList runs the query here, so the report binds to an in-memory list rather than to
            // the data context.
            rpt.DataSource = data.ToList();
            rpt.Restart();

            ResourceTools.SetResource(Resource, rpt);

            ReportMethod.SetReportLabelContent(rpt, "lblHeader", CurrentSession.Company.ComercialDesignation);
            ReportMethod.SetReportLabelContent(rpt, "lblDateTime", DateTime.Now.ToString());
            ReportMethod.SetReportLabelContent(rpt, "lblValueFormat", Global.GetValueStringFormat(2));

            // The dynamic-query lines are cleared first and then filled with the currency, order
            // and show lines, plus a read-only note when it applies; ApplyDynamicQuery writes them
            // into lblDynamicQuery.
            ReportMethod.ClearDynamicQuery();

            var selectionAsString = bfReports.GetDropdownListSelectionString(selectedCurrencyCodes.Selections);

            ReportMethod.AddDynamicQuery(String.Format("{0}: {1}", this.Resource.GetString("ReportCurrencies"), selectionAsString));
            ReportMethod.AddDynamicQuery(String.Format("{0} {1}", this.Resource.GetString("ReportOrderBy"), orderByDescr));
            ReportMethod.AddDynamicQuery(String.Format("{0}: {1}", this.Resource.GetString("ReportShow"), showDescr));

            if (IsReadOnlyDatabase(reportCompanyDatabase))
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportUsingReadOnlyDatabase"));
            }

            ReportMethod.ApplyDynamicQuery(rpt, "lblDynamicQuery");

            // Runs the report. Printing or export happens afterwards in ProcessReport.
            rpt.Run(false);
        }

        private void wucButton_OnCommand(string command, string argument)
        {
            if (command == "Confirm")
            {
                if (bfReports.SelectionIsValid(ddlCurrencies, cvCurrencies))
                {
                    // The progress box script is registered before the worker thread starts, so
                    // the client shows progress while ProcessReport runs.
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "ProgressBox", string.Format(ProgressBox.GetMessageBoxProgressScript(this), command), true);
                    PageRequest = this.Page.Request;
                    // The handler returns at once, and ProcessReport updates the client only
                    // through ProgressBox.SetInfo.
                    Global.CallMethodInANewThread(ProcessReport);
                }
            }
        }

        private void ProcessReport()
        {
            string reportOpenWindow = "";
            // The progress has two steps: 0 is preparing, 1 is printing, and 2 is finished.
            ProgressBox.SetInfo(Page, ProgressBox.eStates.Running, 2, 0, Resource.GetString("ReportProgressBoxPreparing"), false, true);

            this.orderIndex = (ReportTools.eOrderBy)Convert.ToByte(this.ddlOrder.SelectedValue);
            this.showIndex = (ReportTools.eShow)Convert.ToByte(this.ddlShow.SelectedValue);

            // Gives each run a distinct window name, for example "ViewReportCurrency1" and then
            // "ViewReportCurrency2", so a new report does not reuse an earlier window.
            this.ViewState["currencyWindowID"] = (int)this.ViewState["currencyWindowID"] + 1;

            var readOnlyDatabaseDataContext = GetReadOnlyDatabase(Global.GetCurrentWorkingDate(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company).AddDays(-1));

            // A failure in runRpt is caught here so it can be logged and shown as an error in the
            // progress box.
            Exception ex = null;
            try
            {
                runRpt(readOnlyDatabaseDataContext);
            }
            catch (Exception re)
            {
                ex = re;
            }

            ProgressBox.SetInfo(Page, ProgressBox.eStates.Running, 2, 1, Resource.GetString("ReportProgressBoxPrinting"), false, true);

            if (ex == null)
            {
                Exception reportEx = null;

                // Printer output goes to the terminal's report printer; Screen and File both go
                // through exportRpt, which receives the send-to value and the document type.
                if (Convert.ToByte(ddlSendTo.SelectedValue) == Convert.ToByte(eReportSendTo.Printer))
                {
                    reportEx = ReportMethod.printRpt(rpt, CurrentSession.TerminalConfiguration.PrinterReports);
                }
                else
                {
                    reportEx = ReportMethod.exportRpt(CurrentSession.Company, CurrentSession.TerminalConfiguration, CurrentSession.Path, (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue), (ReportTools.eDocumentFormat)Convert.ToByte(this.ddlDocType.SelectedValue), CurrentSession.TerminalConfiguration.DefaultZoomReports, rpt, report, CurrentSession.TerminalConfiguration.Code, (int)this.ViewState["currencyWindowID"]);
                    if (reportEx == null)
                    {
                        // The open-window script points at ReportMethod.FullHTTPExportFilename,
                        // which the export call just made provides.
                        reportOpenWindow = cWindow.CleanOpenWindowScript(ReportMethod.GetOpenReportWindowScript(this, "ViewReport" + report + this.ViewState["currencyWindowID"], "|CurrencyReport", ReportMethod.FullHTTPExportFilename, false));
                    }
                }

                // The report is disposed whether or not printing or export failed, before the
                // error check below.
                rpt.Dispose();
                rpt = null;
                ReportMethod = null;

                if (reportEx != null)
                {
                    LogTools.Add(LogTools.eType.FatalError, reportEx.Message, Global.GetFormatedException(reportEx, PageRequest));
                    // The message depends on the target: a printing error for Printer, and a
                    // running error otherwise.
                    ProgressBox.SetInfo(Page, ProgressBox.eStates.Error, -1, -1, Convert.ToByte(ddlSendTo.SelectedValue) == Convert.ToByte(eReportSendTo.Printer) ? Resource.GetString("ReportErrorPrinting") : Resource.GetString("ReportErrorRunning"));
                    return;
                }
            }
            else
            {
                LogTools.Add(LogTools.eType.FatalError, ex.Message, Global.GetFormatedException(ex, PageRequest));
                ProgressBox.SetInfo(Page, ProgressBox.eStates.Error, -1, -1, Resource.GetString("ReportErrorRunning"));
                return;
            }

            // A successful export closes the progress box and runs the open-window script;
            // printing produces no script, so the box simply closes.
            if (!String.IsNullOrEmpty(reportOpenWindow))
            {
                ProgressBox.SetInfo(Page, ProgressBox.eStates.ExecuteScriptAndClose, 2, 2, "", false, false, reportOpenWindow);
                return;
            }
            else
            {
                ProgressBox.SetInfo(Page, ProgressBox.eStates.Close, 2, 2, "", false, false, "");
            }
        }
        #endregion
        #endregion
    }
}
