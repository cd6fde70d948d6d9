/*
 * Builds an order-point report from code ranges for family, sub-family, sub-sub-family, article,
 * warehouse and supplier. On Confirm, ProcessReport runs on a new thread: it copies the control
 * values into fields, opens a read-only database for the day before the working date, and hands it
 * to runRpt. runRpt keeps the article stocks whose current quantity is at or below the reposition
 * value, loads the layout into rpt and runs it. ProcessReport then prints or exports the result
 * and posts progress and errors through ProgressBox. The family boxes drive the lower levels:
 * equal From and To codes enable the next level and store its help-list filter in Session, which
 * Page_Load re-applies on every request.
 */
using System;
using System.Linq;
using System.Threading;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

using DorneTia;

using Web.ReportTools;
using Web.WebUserControls;

namespace Web.MReports.Files
{
    public partial class ArticleOrderPoint : WebUIBasePage
    {
        #region fields
        /// <summary>
        /// Report document that runRpt fills and runs and ProcessReport prints or exports;
        /// ProcessReport disposes it and sets it to null after each run.
        /// </summary>
        private DataDynamics.ActiveReports.ActiveReport rpt = new DataDynamics.ActiveReports.ActiveReport();
        /// <summary>
        /// Helper used for loading the layout, setting label text, building the criteria lines and
        /// printing or exporting; it is also passed for form sizing, and ProcessReport sets it to
        /// null after output.
        /// </summary>
        private ReportMethods ReportMethod = new ReportMethods();

        /// <summary>
        /// Base name of the report, used to look for a custom layout, to load the layout file, as
        /// the export name and in the name of the result window.
        /// </summary>
        private String report = "ArticleOrderPoint";

        /// <summary>
        /// Raw text of the range boxes, copied in ProcessReport before runRpt reads them; runRpt
        /// turns an empty From value into 0 and an empty To value into the type's maximum.
        /// </summary>
        private String familyFromCode = "";
        private String familyToCode = "";
        private String subFamilyFromCode = "";
        private String subFamilyToCode = "";
        private String subSubFamilyFromCode = "";
        private String subSubFamilyToCode = "";
        private String articleFromCode = "";
        private String articleToCode = "";
        private String warehouseFromCode = "";
        private String warehouseToCode = "";
        private String supplierFromCode = "";
        private String supplierToCode = "";
        /// <summary>
        /// Copied from cbShowZeroStock; when false, runRpt drops lines whose current stock is
        /// exactly 0.
        /// </summary>
        private bool showZeroStock = true;

        /// <summary>
        /// Sort and article-status choices, cast from the byte values of ddlOrder and ddlShow in
        /// ProcessReport.
        /// </summary>
        private ReportTools.eOrderBy orderIndex;
        private ReportTools.eShow showIndex;
        #endregion

        #region page layout
        public override string PageOptionID
        {
            get
            {
                return "reportFileArticlesOrderPoint";
            }
        }
        #endregion    

        /// <summary>
        /// Request of the Confirm postback, kept here so the error log written by ProcessReport on
        /// the report thread can include it.
        /// </summary>
        private HttpRequest PageRequest;

        #region event procedures
        /// <summary>
        /// Runs on every request, before postback events fire, so the Confirm handler is always
        /// attached; it also registers the progress box script for the Confirm command.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            wucButtonConfirm.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);
            ProgressBox.ProgressMessageBoxJavascriptFunction(this, Resource.GetString("ProgressBoxTitle"), "", "Confirm");
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Setup that runs on first load only: default ranges, buttons, the destination list
            // and the layout choice; later postbacks keep what the user entered.
            if (!IsPostBack)
            {
                BindReport();
               
             
                
                wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.OnClick = Window.GetCloseScript();

                ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToScreen"), ((byte)eReportSendTo.Screen).ToString()));
                // The Printer destination is offered only outside the SaaS working model, while
                // Screen and File are always offered.
                if (Global.ApplicationWorkingModel != eApplicationWorkingModel.SaaS)
                    ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToPrinter"), ((byte)eReportSendTo.Printer).ToString()));
                ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToFile"), ((byte)eReportSendTo.File).ToString()));
                ddlSendTo.SelectedValue = ((byte)eReportSendTo.Screen).ToString();
                 

                txtFromFamilyCode.Focus();
                // Counter of report runs on this page; ProcessReport raises it by one and casts it
                // to int, so it must exist before the first Confirm.
                ViewState["articleOrderPointWindowID"] = 0;

                // Clears help-list filters left in Session by an earlier visit, so the lower-level
                // lists start unfiltered until a family is chosen again.
                Session.Remove("FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery");
                Session.Remove("FamilyReport.wucHelpListFromSubSubFamilyCode.TitleOrResourceID");
                Session.Remove("FamilyReport.wucHelpListToSubSubFamilyCode.CustomQuery");
                Session.Remove("FamilyReport.wucHelpListToSubSubFamilyCode.TitleOrResourceID");

                Session.Remove("FamilyReport.wucHelpListFromSubFamilyCode.CustomQuery");
                Session.Remove("FamilyReport.wucHelpListFromSubFamilyCode.TitleOrResourceID");
                Session.Remove("FamilyReport.wucHelpListToSubFamilyCode.CustomQuery");
                Session.Remove("FamilyReport.wucHelpListToSubFamilyCode.TitleOrResourceID");

                // When the company has a custom layout file for this report, the choice row is
                // shown and index 1 is preselected; runRpt loads the custom layout when the
                // selected value is 1.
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

                // Points the AJAX progress image at the current style's images folder, if the
                // update progress panel contains it.
                HtmlImage img = (HtmlImage)UpdateProgress1.FindControl("AjaxProgress");
                if (img != null)
                {
                    img.Src = String.Format("{0}ajaxload2.gif", this.CurrentSession.Style.ImagesPath);
                }

                // Called with null arguments to size the form and set the export row for the
                // initial Screen destination.
                ddlSendTo_SelectedIndexChanged(null, null);             
            }

            // Pairs each range box with its help list on every request, on first load and on
            // postbacks alike.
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


            // Re-applies the sub-family and sub-sub-family help-list filters kept in Session; each
            // one does nothing until a filter has been stored by ChangedFamilyFilter or
            // ChangedSubFamilyFilter.
            ApplySubFamilyFilter();
            ApplySubSubFamilyFilter();

            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        /// <summary>
        /// Acts only on the Confirm command: it shows the progress box, keeps the request and
        /// starts ProcessReport on a new thread, which then reports back through
        /// ProgressBox.SetInfo.
        /// </summary>
        private void wucButton_OnCommand(String command, String argument)
        {
            if (command == "Confirm")
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "ProgressBox", string.Format(ProgressBox.GetMessageBoxProgressScript(this, ""), command), true);
                PageRequest = this.Page.Request;
                Global.CallMethodInANewThread(new ThreadStart(ProcessReport));
            }
        }
     
        /// <summary>
        /// A line of the report: an article whose stock in a warehouse has reached its order point.
        /// </summary>
        private class cArticleOrderPoint
        {
            public string ArticleCode { get; set; }
            public string ArticleDesignation { get; set; }
            public bool IsActive { get; set; }
            public int FamilyCode { get; set; }
            public string FamilyDesignation { get; set; }
            /// <summary>
            /// Null when the article has no sub-family; SubSubFamilyCode follows the same rule.
            /// </summary>
            public int? SubFamilyCode { get; set; }
            public int? SubSubFamilyCode { get; set; }
            public short WarehouseCode { get; set; }
            public string WarehouseDesignation { get; set; }
            public double CurrentStock { get; set; }
            public double Minimum { get; set; }
            public double Maximum { get; set; }
            public double Reposition { get; set; }
            public double OrderedToSuppliers { get; set; }
            /// <summary>
            /// Maximum minus current stock minus the quantity already ordered from suppliers,
            /// floored at 0: maximum 100, current 20 and ordered 30 give 50, while ordered 90 gives
            /// -10, which is shown as 0.
            /// </summary>
            public double QuantityToOrder { get; set; }
        }

        /// <summary>
        /// Lists the articles of the page's choices whose stock in a warehouse is at or below the
        /// order point (the reposition quantity) and runs the report into rpt; the caller sends it
        /// to the printer or exports it.
        /// </summary>
        private void runRpt(DorneTia.DorneTiaDataContext reportCompanyDatabase)
        {
            // Turns range text into numeric bounds, so a blank box sets no limit; non-numeric text
            // makes Convert throw, and ProcessReport catches that and reports it as a run error.
            int familyFrom = string.IsNullOrEmpty(familyFromCode) ? 0 : Convert.ToInt32(familyFromCode);
            int familyTo = string.IsNullOrEmpty(familyToCode) ? int.MaxValue : Convert.ToInt32(familyToCode);
            int subFamilyFrom = string.IsNullOrEmpty(subFamilyFromCode) ? 0 : Convert.ToInt32(subFamilyFromCode);
            int subFamilyTo = string.IsNullOrEmpty(subFamilyToCode) ? int.MaxValue : Convert.ToInt32(subFamilyToCode);
            int subSubFamilyFrom = string.IsNullOrEmpty(subSubFamilyFromCode) ? 0 : Convert.ToInt32(subSubFamilyFromCode);
            int subSubFamilyTo = string.IsNullOrEmpty(subSubFamilyToCode) ? int.MaxValue : Convert.ToInt32(subSubFamilyToCode);
            short warehouseFrom = string.IsNullOrEmpty(warehouseFromCode) ? (short)0 : Convert.ToInt16(warehouseFromCode);
            short warehouseTo = string.IsNullOrEmpty(warehouseToCode) ? short.MaxValue : Convert.ToInt16(warehouseToCode);
            int supplierFrom = string.IsNullOrEmpty(supplierFromCode) ? 0 : Convert.ToInt32(supplierFromCode);
            int supplierTo = string.IsNullOrEmpty(supplierToCode) ? int.MaxValue : Convert.ToInt32(supplierToCode);
            // An empty To article becomes the same run of Z characters the page fills in by
            // default; the From article is used exactly as entered.
            string articleTo = string.IsNullOrEmpty(articleToCode) ? "ZZZZZZZZZZZZZZZZZZZZZ" : articleToCode;
            // Status text for the criteria lines; it stays at the "both" text unless the switch
            // below picks active or inactive.
            string showDescr = Resource.GetString("ReportBothShow");

            // Deferred query over the stock rows, each carrying its article and warehouse; the
            // Where calls below narrow it, and nothing is read until ToList sets the data source.
            var stocks = reportCompanyDatabase.ArticleStocks
                .Where(s => s.Warehouse.WarehouseCode >= warehouseFrom && s.Warehouse.WarehouseCode <= warehouseTo &&
                    s.Article.Family.FamilyCode >= familyFrom && s.Article.Family.FamilyCode <= familyTo &&
                    string.Compare(s.Article.ArticleCode, articleFromCode) >= 0 && string.Compare(s.Article.ArticleCode, articleTo) <= 0);

            // Sub-family and sub-sub-family ranges apply only to articles that have them, as
            // the defaults cover every code.
            if (subFamilyFrom != 0 || subFamilyTo != 999999)
            {
                // Worked case: with the page defaults 0 and 999999, this filter is skipped and
                // articles without a sub-family stay. A To box left empty gives int.MaxValue,
                // which is not 999999, so the filter runs and those articles drop out.
                stocks = stocks.Where(s => s.Article.SubFamily != null && s.Article.SubFamily.Code >= subFamilyFrom && s.Article.SubFamily.Code <= subFamilyTo);
            }
            if (subSubFamilyFrom != 0 || subSubFamilyTo != 999999)
            {
                stocks = stocks.Where(s => s.Article.SubSubFamily != null && s.Article.SubSubFamily.Code >= subSubFamilyFrom && s.Article.SubSubFamily.Code <= subSubFamilyTo);
            }
            // The supplier range keeps the articles bought from a supplier in that range.
            if (supplierFrom != 0 || supplierTo != 9999999)
            {
                // Any keeps a stock row once as soon as one linked entity of the article has a
                // code in range, so an article with several suppliers in range is not repeated.
                stocks = stocks.Where(s => s.Article.ArticleEntities.Any(ae => ae.Entity.Code >= supplierFrom && ae.Entity.Code <= supplierTo));
            }

            // Any value other than Active or Inactive leaves the query unfiltered by status.
            switch (showIndex)
            {
                case eShow.Active:
                    stocks = stocks.Where(s => s.Article.IsActive);
                    showDescr = Resource.GetString("ReportActiveShow");
                    break;
                case eShow.Inactive:
                    stocks = stocks.Where(s => !s.Article.IsActive);
                    showDescr = Resource.GetString("ReportInActiveShow");
                    break;
            }

            // The core rule: a line is listed only when stock control is on for the article and
            // its current stock is at or below the reposition value. For example, current 5 with
            // reposition 10 is kept, but current 12 is not.
            stocks = stocks.Where(s => s.Article.ShouldDoStockControl != 0 && s.Current <= s.Reposition);
            if (!showZeroStock)
            {
                // Removes only lines whose current stock is exactly 0, so negative stock still
                // passes.
                stocks = stocks.Where(s => s.Current != 0);
            }

            // Projects each remaining stock row to one report line.
            var lines = stocks.Select(s => new cArticleOrderPoint()
            {
                ArticleCode = s.Article.ArticleCode,
                ArticleDesignation = s.Article.Designation,
                IsActive = s.Article.IsActive,
                FamilyCode = s.Article.Family.FamilyCode,
                FamilyDesignation = s.Article.Family.Designation,
                SubFamilyCode = s.Article.SubFamily == null ? (int?)null : s.Article.SubFamily.Code,
                SubSubFamilyCode = s.Article.SubSubFamily == null ? (int?)null : s.Article.SubSubFamily.Code,
                WarehouseCode = s.Warehouse.WarehouseCode,
                WarehouseDesignation = s.Warehouse.Designation,
                CurrentStock = s.Current,
                Minimum = s.Minimum,
                Maximum = s.Maximum,
                Reposition = s.Reposition,
                OrderedToSuppliers = s.OrderedToSuppliers,
                QuantityToOrder = s.Maximum - s.Current - s.OrderedToSuppliers > 0 ? s.Maximum - s.Current - s.OrderedToSuppliers : 0
            });

            string orderByDescr;
            // Sorts by designation, or by article code for any other choice; the warehouse code
            // breaks ties so each article's warehouses come in order.
            if (orderIndex == eOrderBy.Designation)
            {
                lines = lines.OrderBy(l => l.ArticleDesignation).ThenBy(l => l.WarehouseCode);
                orderByDescr = Resource.GetString("ReportOrderByDesignation");
            }
            else
            {
                lines = lines.OrderBy(l => l.ArticleCode).ThenBy(l => l.WarehouseCode);
                orderByDescr = Resource.GetString("ReportOrderByCode");
            }

            // Loads the standard or custom layout, chosen by ddlCustomReport value 1, before the
            // data source is set.
            ReportMethod.LoadLayout(rpt, PathTools.GetFullReportName(PathTools.eContentType.ReportsFiles, CurrentSession.Company.Number, report, Convert.ToByte(ddlCustomReport.SelectedValue) == 1));
            rpt.Document.Printer.PrinterName = "";
            rpt.DataSource = lines.ToList();
            rpt.Restart();

            // Fills the layout's labels from the resources, then sets the company name, the print
            // time and the quantity format for the configured number of quantity decimals.
            ResourceTools.SetResource(Resource, rpt);
            ReportMethod.SetReportLabelContent(rpt, "lblHeader", CurrentSession.Company.ComercialDesignation);
            ReportMethod.SetReportLabelContent(rpt, "lblDateTime", DateTime.Now.ToString());
            ReportMethod.SetReportLabelContent(rpt, "lblQuantityFormat", Global.GetQuantityStringFormat(generalConfiguration.QuantityNumberOfDecimals));

            // Rebuilds the criteria lines from the raw box text rather than the parsed bounds, so
            // an empty box prints blank; the article line shows the Z default instead.
            ReportMethod.ClearDynamicQuery();
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFamily") + ": " + familyFromCode + " - " + familyToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportSubFamily") + ": " + subFamilyFromCode + " - " + subFamilyToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportSubSubFamily") + ": " + subSubFamilyFromCode + " - " + subSubFamilyToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromArticle") + " " + articleFromCode + " " + Resource.GetString("ReportToArticle") + " " + articleTo);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromWarehouseCode") + " " + warehouseFromCode + " " + Resource.GetString("ReportToWarehouse") + " " + warehouseToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromSupplier") + " " + supplierFromCode + " " + Resource.GetString("ReportToSupplier") + " " + supplierToCode);
            ReportMethod.AddDynamicQuery(String.Format("{0} {1}", Resource.GetString("ReportOrderBy"), orderByDescr));
            ReportMethod.AddDynamicQuery(String.Format("{0}: {1}", Resource.GetString("ReportShow"), showDescr));
            // Adds a note to the criteria when the context passed in is a read-only database.
            if (IsReadOnlyDatabase(reportCompanyDatabase))
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportUsingReadOnlyDatabase"));
            }
            ReportMethod.ApplyDynamicQuery(rpt);

            // Produces the report pages that ProcessReport then prints or exports.
            rpt.Run(false);
        }

        /// <summary>
        /// Report worker started by wucButton_OnCommand. The progress box has two steps: preparing
        /// while runRpt builds the report and printing while it is sent out, after which the box
        /// closes.
        /// </summary>
        private void ProcessReport()
        {
            String launchScript = "";

            ProgressBox.SetInfo(Page, ProgressBox.eStates.Running, 2, 0, Resource.GetString("ReportProgressBoxPreparing"), false, true);

            // Selections are copied from the controls at the start of the run.
            familyFromCode = txtFromFamilyCode.Text;
            familyToCode = txtToFamilyCode.Text;
            subFamilyFromCode = txtFromSubFamilyCode.Text;
            subFamilyToCode = txtToSubFamilyCode.Text;
            subSubFamilyFromCode = txtFromSubSubFamilyCode.Text;
            subSubFamilyToCode = txtToSubSubFamilyCode.Text;
            articleFromCode = txtArticleFromCode.Text;
            articleToCode = txtArticleToCode.Text;
            warehouseFromCode = txtWarehouseFromCode.Text;
            warehouseToCode = txtWarehouseToCode.Text;
            supplierFromCode = txtSupplierFromCode.Text;
            supplierToCode = txtSupplierToCode.Text;
            showZeroStock = cbShowZeroStock.Checked;

            // Casts the byte values of the sort and show lists to the report's enums.
            orderIndex = (eOrderBy)Convert.ToByte(ddlOrder.SelectedValue);
            showIndex = (eShow)Convert.ToByte(ddlShow.SelectedValue);

            // Raises the run counter, so this run's export and window get their own number.
            ViewState["articleOrderPointWindowID"] = (int)ViewState["articleOrderPointWindowID"] + 1;

            // Report data comes from the read-only database for the day before the current working
            // date.
            DorneTiaDataContext ctx = GetReadOnlyDatabase(Global.GetCurrentWorkingDate(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company).AddDays(-1));

            // Any exception from runRpt, including bad range text, is kept here and handled after
            // the progress step advances.
            Exception error = null;
            try
            {
                runRpt(ctx);
            }
            catch (Exception ex)
            {
                error = ex;
            }

            ProgressBox.SetInfo(Page, ProgressBox.eStates.Running, 2, 1, Resource.GetString("ReportProgressBoxPrinting"), false, true);

            if (error == null)
            {
                error = null;

                // The Printer destination prints on the terminal's report printer; Screen and File
                // go through exportRpt in the chosen document format and default zoom.
                if (Convert.ToByte(ddlSendTo.SelectedValue) == (int)eReportSendTo.Printer)
                {
                    error = ReportMethod.printRpt(rpt, CurrentSession.TerminalConfiguration.PrinterReports);
                }
                else
                {
                    error = ReportMethod.exportRpt(
                        CurrentSession.Company,
                        CurrentSession.TerminalConfiguration,
                        CurrentSession.Path,
                        (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue),
                        (eDocumentFormat)Convert.ToByte(ddlDocType.SelectedValue),
                        CurrentSession.TerminalConfiguration.DefaultZoomReports,
                        rpt,
                        report,
                        CurrentSession.TerminalConfiguration.Code,
                        (int)ViewState["articleOrderPointWindowID"]);

                    // A successful export yields a script that opens the exported file in a window
                    // named from the report and the run counter.
                    if (error == null)
                    {
                        launchScript = cWindow.CleanOpenWindowScript(ReportMethod.GetOpenReportWindowScript(this, "ViewReport" + report + ViewState["articleOrderPointWindowID"], "|ArticleOrderPointReport", ReportMethod.FullHTTPExportFilename, false));
                    }
                }

                // The report and the helper are released whether or not output succeeded;
                // afterwards both fields are null on this page object.
                rpt.Dispose();
                rpt = null;
                ReportMethod = null;

                // Output errors are logged with the kept request and shown as a printing error for
                // the printer destination, or otherwise as a running error.
                if (error != null)
                {
                    LogTools.Add(Web.LogTools.eType.FatalError, error.Message, Global.GetFormatedException(error, PageRequest));

                    ProgressBox.SetInfo(Page, ProgressBox.eStates.Error, -1, -1, (Convert.ToByte(ddlSendTo.SelectedValue) == (int)eReportSendTo.Printer ? Resource.GetString("ReportErrorPrinting") : Resource.GetString("ReportErrorRunning")), false, false);
                    return;
                }
            }
            else
            {
                // A failure while building the report is logged and shown as a running error, and
                // no output is attempted.
                LogTools.Add(Web.LogTools.eType.FatalError, error.Message, Global.GetFormatedException(error, PageRequest));

                ProgressBox.SetInfo(Page, ProgressBox.eStates.Error, -1, -1, Resource.GetString("ReportErrorRunning"), false, false);
                return;
            }

            // After an export the progress box runs the launch script and closes; after printing
            // it simply closes.
            if (!string.IsNullOrEmpty(launchScript))
            {
                ProgressBox.SetInfo(Page, ProgressBox.eStates.ExecuteScriptAndClose, 2, 2, "", false, false, launchScript);
                return;
            }

            ProgressBox.SetInfo(Page, ProgressBox.eStates.Close, 2, 2, "", false, false, "");
        }

        /// <summary>
        /// Copying From into To makes a single family the default choice, which ChangedFamilyFilter
        /// then checks.
        /// </summary>
        protected void txtFromFamilyCode_TextChanged(object sender, EventArgs e)
        {
            txtToFamilyCode.Text = txtFromFamilyCode.Text;

            ChangedFamilyFilter();

            txtToFamilyCode.Focus();
        }

        /// <summary>
        /// Focus moves on to the sub-family box only when the filter has enabled it.
        /// </summary>
        protected void txtToFamilyCode_TextChanged(object sender, EventArgs e)
        {
            ChangedFamilyFilter();

            if (txtFromSubFamilyCode.Enabled)
            {
                txtFromSubFamilyCode.Focus();
            }
        }

        /// <summary>
        /// Enables the sub-family inputs only when From and To hold the same non-empty code of an
        /// existing family, such as 12 and 12. Any change clears both lower levels and disables
        /// sub-sub-family until a sub-family is chosen.
        /// </summary>
        private void ChangedFamilyFilter()
        {
            DorneTia.Family familyFilterItem = null;

            if (txtFromFamilyCode.Text.Length > 0 && txtFromFamilyCode.Text == txtToFamilyCode.Text)
            {           
                // The family code is matched as text against the box contents.
                IQueryable<DorneTia.Family> families = CompanyDatabase.Families.Where(f => f.FamilyCode.ToString() == txtFromFamilyCode.Text);

                if (families.Any())
                {
                    familyFilterItem = families.First();
                }
            }

            txtFromSubFamilyCode.Enabled = familyFilterItem != null;
            wucHelpListFromSubFamilyCode.Visible = familyFilterItem != null;
            txtToSubFamilyCode.Enabled = familyFilterItem != null;
            wucHelpListToSubFamilyCode.Visible = familyFilterItem != null;

            txtFromSubFamilyCode.Text = "";
            txtToSubFamilyCode.Text = "";

            txtFromSubSubFamilyCode.Text = "";
            txtToSubSubFamilyCode.Text = "";

            txtFromSubSubFamilyCode.Enabled = false;
            wucHelpListFromSubSubFamilyCode.Visible = false;
            txtToSubSubFamilyCode.Enabled = false;
            wucHelpListToSubSubFamilyCode.Visible = false;

            // Stores the help-list filter and title in Session and applies them at once; on later
            // requests Page_Load re-applies them through ApplySubFamilyFilter.
            if (familyFilterItem != null)
            {
                Session["FamilyReport.wucHelpListFromSubFamilyCode.CustomQuery"] = string.Format("FamilyID={0}", familyFilterItem.ID);
                Session["FamilyReport.wucHelpListFromSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString("ReportFamilyFilterFromSubFamilyCodeHelp", familyFilterItem.Designation);

                Session["FamilyReport.wucHelpListToSubFamilyCode.CustomQuery"] = string.Format("FamilyID={0}", familyFilterItem.ID);
                Session["FamilyReport.wucHelpListToSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString("ReportFamilyFilterToSubFamilyCodeHelp", familyFilterItem.Designation);

                ApplySubFamilyFilter();
            }
        }

        /// <summary>
        /// Copies the stored sub-family filter and title into both help lists and refreshes them,
        /// or returns early when no filter is stored; it expects the title key to be set with the
        /// query key, as ChangedFamilyFilter does.
        /// </summary>
        private void ApplySubFamilyFilter()
        {
            if (Session["FamilyReport.wucHelpListFromSubFamilyCode.CustomQuery"] == null)
                return;

            wucHelpListFromSubFamilyCode.CustomQuery = Session["FamilyReport.wucHelpListFromSubFamilyCode.CustomQuery"].ToString();
            wucHelpListFromSubFamilyCode.TitleOrResourceID = Session["FamilyReport.wucHelpListFromSubFamilyCode.TitleOrResourceID"].ToString();
            wucHelpListFromSubFamilyCode.Update();

            wucHelpListToSubFamilyCode.CustomQuery = Session["FamilyReport.wucHelpListToSubFamilyCode.CustomQuery"].ToString();
            wucHelpListToSubFamilyCode.TitleOrResourceID = Session["FamilyReport.wucHelpListToSubFamilyCode.TitleOrResourceID"].ToString();
            wucHelpListToSubFamilyCode.Update();
        }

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
        /// Looks up the family from the From family box, then enables sub-sub-family only when From
        /// and To sub-family hold the same non-empty code of a sub-family in that family; both
        /// sub-sub-family boxes are cleared either way.
        /// </summary>
        private void ChangedSubFamilyFilter()
        {
            DorneTia.Family familyFilter = null;
            IQueryable<DorneTia.Family> families = CompanyDatabase.Families.Where(f => f.FamilyCode.ToString() == txtFromFamilyCode.Text);
            if (families.Any())
                familyFilter = families.First();

            SubFamily subFamilyFilter = null;

            if (familyFilter != null && txtFromSubFamilyCode.Text.Length > 0 && txtFromSubFamilyCode.Text == txtToSubFamilyCode.Text)
            {
                IQueryable<SubFamily> subfamilies = CompanyDatabase.SubFamilies.Where(sf => sf.Code.ToString() == txtFromSubFamilyCode.Text && sf.FamilyID == familyFilter.ID);
                if (subfamilies.Any())
                    subFamilyFilter = subfamilies.First();
            }

            txtFromSubSubFamilyCode.Enabled = subFamilyFilter != null;
            wucHelpListFromSubSubFamilyCode.Visible = subFamilyFilter != null;
            txtToSubSubFamilyCode.Enabled = subFamilyFilter != null;
            wucHelpListToSubSubFamilyCode.Visible = subFamilyFilter != null;

            txtFromSubSubFamilyCode.Text = "";
            txtToSubSubFamilyCode.Text = "";

            if (subFamilyFilter != null)
            {
                Session["FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery"] = string.Format("SubFamilyID={0}", subFamilyFilter.ID);
                // The help title names both the family and the sub-family designations.
                Session["FamilyReport.wucHelpListFromSubSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString("ReportFamilyFilterFromSubSubFamilyCodeHelp", familyFilter.Designation, subFamilyFilter.Designation);

                Session["FamilyReport.wucHelpListToSubSubFamilyCode.CustomQuery"] = string.Format("SubFamilyID={0}", subFamilyFilter.ID);
                Session["FamilyReport.wucHelpListToSubSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString("ReportFamilyFilterToSubSubFamilyCodeHelp", familyFilter.Designation, subFamilyFilter.Designation);

                ApplySubSubFamilyFilter();
            }
        }

        /// <summary>
        /// Works like ApplySubFamilyFilter for the sub-sub-family help lists, using the keys stored
        /// by ChangedSubFamilyFilter.
        /// </summary>
        private void ApplySubSubFamilyFilter()
        {
            if (Session["FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery"] == null)
                return;

            wucHelpListFromSubSubFamilyCode.CustomQuery = Session["FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery"].ToString();
            wucHelpListFromSubSubFamilyCode.TitleOrResourceID = Session["FamilyReport.wucHelpListFromSubSubFamilyCode.TitleOrResourceID"].ToString();
            wucHelpListFromSubSubFamilyCode.Update();

            wucHelpListToSubSubFamilyCode.CustomQuery = Session["FamilyReport.wucHelpListToSubSubFamilyCode.CustomQuery"].ToString();
            wucHelpListToSubSubFamilyCode.TitleOrResourceID = Session["FamilyReport.wucHelpListToSubSubFamilyCode.TitleOrResourceID"].ToString();
            wucHelpListToSubSubFamilyCode.Update();
        }

        /// <summary>
        /// Copies From into To; no lower level depends on sub-sub-family, so no filter changes
        /// here.
        /// </summary>
        protected void txtFromSubSubFamilyCode_TextChanged(object sender, EventArgs e)
        {
            txtToSubSubFamilyCode.Text = txtFromSubSubFamilyCode.Text;
            txtToSubSubFamilyCode.Focus();
        }
        /// <summary>
        /// Resizes the form and sets the export row and document types for the chosen destination;
        /// Page_Load also calls it directly.
        /// </summary>
        protected void ddlSendTo_SelectedIndexChanged(object sender, EventArgs e)
        {
            ReportTools.ReportMethods.SetReportsFormWindowSize(580, 346, this,
                PathTools.eContentType.ReportsFiles, CurrentSession.Company.Number, report, (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue), ref exportRow, ref ddlDocType, ReportMethod, panelFormFields);
        }

        #endregion

        #region methods
        /// <summary>
        /// Fills the range boxes with the widest defaults on first load. The sub-family and
        /// sub-sub-family 0 to 999999 and supplier 0 to 9999999 values are the ones runRpt treats
        /// as no filter.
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
