/*
 * Builds and outputs a report of document detail rows for one year, filtered by ranges of article,
 * warehouse, issue number (code, year and week) and supplier entity. On the first request
 * Page_Load fills the filter boxes with defaults and the output choices. Pressing Confirm shows a
 * progress box and starts ProcessReport on a new thread. ProcessReport copies the text boxes into
 * the string fields, checks the year, picks a database for an end-of-year date and calls runRpt,
 * which runs the query and fills the report. It then prints or exports the report, disposes it,
 * and moves the progress box to its closing or error state.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.OleDb;
using System.Threading;
using System.Text;
using System.IO;
using DataDynamics.ActiveReports.Export.Pdf;
using Web;
using Web.ReportTools;
using Web.WebUserControls;
using System.Linq;
using System.Linq.Dynamic.Core;
using DorneTia;

namespace Web.MReports.Transactions
{
    public partial class PurchasesDocumentDevolutions : WebUIBasePage
    {
        /// <summary>
        /// Report instance: runRpt loads its layout and data, ProcessReport prints or exports it,
        /// then disposes it and sets it to null.
        /// </summary>
        private DataDynamics.ActiveReports.ActiveReport rpt = new DataDynamics.ActiveReports.ActiveReport();
        /// <summary>
        /// Helper used to load the layout, collect the filter description lines, size the window,
        /// and print or export. ProcessReport sets it to null after output, so it must not be used
        /// afterwards in the same page instance.
        /// </summary>
        private ReportMethods ReportMethod = new ReportMethods();
        /// <summary>
        /// Name used to look up the layout and any custom version of it, to name the exported file
        /// and to name the report window.
        /// </summary>
        private string report = "PurchasesDocumentDevolutions";

        /// <summary>
        /// Captured on the request thread in wucButton_OnCommand so the worker thread running
        /// ProcessReport can pass it to Global.GetFormatedException when it logs a failure.
        /// </summary>
        private HttpRequest PageRequest;

        /// <summary>
        /// These filter values are copied from the text boxes in ProcessReport. runRpt replaces
        /// empty ones with fixed bounds and converts the numeric ones with Convert.ToInt32.
        /// </summary>
        private string year = "";
        private string articleFromCode = "";
        private string articleToCode = "";
        private string warehouseFromCode = "";
        private string warehouseToCode = "";
        private string issueNumberFromCode = "";
        private string issueNumberToCode = "";
        private string issueNumberFromYear = "";
        private string issueNumberToYear = "";
        private string issueNumberFromWeek = "";
        private string issueNumberToWeek = "";
        private string entityFromCode = "";
        private string entityToCode = "";

        public override string PageOptionID
        {
            get { return "reportTransactionsPurchasesDocumentDevolutions"; }
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // Page objects are recreated on every request, so the Confirm handler is attached in
            // OnInit each time. This lets the click raised during the postback reach
            // wucButton_OnCommand.
            wucButtonConfirm.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);
            ProgressBox.ProgressMessageBoxJavascriptFunction(this, Resource.GetString("ProgressBoxTitle"), "", "Confirm");
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Defaults and drop-down items are set only on the first request; on postbacks the
            // controls keep their posted and view-state values.
            if (!IsPostBack)
            {
                BindReport();
                wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.OnClick = Window.GetCloseScript();

                // Each item value is the eReportSendTo value written as a byte string.
                // ProcessReport and ddlSendTo_SelectedIndexChanged convert it back with
                // Convert.ToByte.
                ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToScreen"), ((byte)(eReportSendTo.Screen)).ToString()));

                // The Printer choice is offered only when the application is not in the SaaS
                // working model.
                if (Global.ApplicationWorkingModel != eApplicationWorkingModel.SaaS)
                {
                    ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToPrinter"), ((byte)(eReportSendTo.Printer)).ToString()));
                }
                ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToFile"), ((byte)(eReportSendTo.File)).ToString()));

                ddlSendTo.SelectedValue = ((byte)(eReportSendTo.Screen)).ToString();
                // Window counter, raised by one on each run. It makes each report window name
                // distinct ("ViewReport" + report + counter) and is passed to exportRpt.
                ViewState["purchasesDocumentDevolutionsWindowID"] = 0;

                // BindReport (called above) set the issue-number years to 0 and 9999; these lines
                // replace them with the current working year. The issue-year filter in runRpt is
                // therefore active by default, limited to that single year.
                DateTime currentDateTime = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);
                txtYear.Text = currentDateTime.Year.ToString();
                txtArticleIssueNumberFromYear.Text = currentDateTime.Year.ToString();
                txtArticleIssueNumberToYear.Text = currentDateTime.Year.ToString();

                // When a custom layout exists the selector row is shown with index 1 preselected.
                // ProcessReport treats a selected value of 1 as the request for the custom layout
                // when building the layout path.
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

                // The spinner image path follows the session style; nothing is changed if the
                // image control is not found.
                HtmlImage updateProgressImage1 = (HtmlImage)UpdateProgress1.FindControl("AjaxProgress");
                if (updateProgressImage1 != null)
                {
                    updateProgressImage1.Src = String.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);
                }

                // Called directly with null arguments so the window size and export row match the
                // initial Screen selection.
                ddlSendTo_SelectedIndexChanged(null, null);
            }

            // Help lists are registered on every request, postbacks included.
            RegisterTextboxHelp(txtArticleFromCode, wucArticleHelpListFromCode);
            RegisterTextboxHelp(txtArticleToCode, wucArticleHelpListToCode);
            RegisterTextboxHelp(txtWarehouseFromCode, wucWarehouseHelpListFromCode);
            RegisterTextboxHelp(txtWarehouseToCode, wucWarehouseHelpListToCode);
            RegisterTextboxHelp(txtEntityFromCode, wucEntityHelpListFromCode);
            RegisterTextboxHelp(txtEntityToCode, wucEntityHelpListToCode);

            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        private void wucButton_OnCommand(string command, string argument)
        {
            // Only the "Confirm" command starts a report; other commands are ignored.
            if (command == "Confirm")
            {
                ScriptManager.RegisterStartupScript(this, GetType(), "ProgressBox", String.Format(ProgressBox.GetMessageBoxProgressScript(this, ""), command), true);
                PageRequest = this.Page.Request;
                // The report is built off the request thread; it reports progress and results only
                // through ProgressBox.SetInfo.
                Global.CallMethodInANewThread(new ThreadStart(ProcessReport));
            }
        }

        private void runRpt(DorneTiaDataContext reportCompanyDatabase)
        {
            wucMessagePanel1.ClearMessage();

            // Empty bounds are replaced by fixed values equal to the BindReport defaults, so the
            // range checks below treat them as "no limit". For example, empty warehouse boxes
            // become "0" and "9999", the test before the warehouse filter is false, and no
            // warehouse filter is added. Empty "from" text codes stay "" and act as the lowest
            // value.
            if (string.IsNullOrEmpty(year))
                year = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration,
                    CurrentSession.Company).Year.ToString();
            if (string.IsNullOrEmpty(articleToCode)) articleToCode = "ZZZZZZZZZZZZZZZZZZZZZ";
            if (string.IsNullOrEmpty(warehouseFromCode)) warehouseFromCode = "0";
            if (string.IsNullOrEmpty(warehouseToCode)) warehouseToCode = "9999";
            if (string.IsNullOrEmpty(issueNumberToCode)) issueNumberToCode = "ZZZZZZZZZZZZZZZ";
            if (string.IsNullOrEmpty(issueNumberFromYear)) issueNumberFromYear = "0";
            if (string.IsNullOrEmpty(issueNumberToYear)) issueNumberToYear = "9999";
            if (string.IsNullOrEmpty(issueNumberFromWeek)) issueNumberFromWeek = "0";
            if (string.IsNullOrEmpty(issueNumberToWeek)) issueNumberToWeek = "99";
            if (string.IsNullOrEmpty(entityFromCode)) entityFromCode = "0";
            if (string.IsNullOrEmpty(entityToCode)) entityToCode = "9999999";

            // Base rows: the chosen DocumentYear, transaction type Sales, entity type Supplier,
            // not deleted and closed. Distinct applies to the whole projection, so detail rows
            // equal in every listed column, Quantity included, appear once.
            var theQueryTMP = (from vrdd in reportCompanyDatabase.ViewReportDocumentDetails
                               where vrdd.DocumentYear == Convert.ToInt32(year)
                                     && vrdd.TransactionType == (byte)eTransactionType.Sales
                                     && vrdd.EntityType == (byte)eEntityType.Supplier
                                     && vrdd.IsDeleted == false
                                     && vrdd.IsClosed == true
                               select new
                               {
                                   // Null issue number, issue year, issue week, entity code and
                                   // entity name become "" or 0. Rows without them therefore pass
                                   // a range whose lower bound is "" or 0, but not one that starts
                                   // at 1.
                                   Quantity = vrdd.Quantity,
                                   IssueNumber = vrdd.IssueNumber == null ? "" : vrdd.IssueNumber,
                                   IssueNumberYear = vrdd.IssueNumberYear == null ? 0 : (int)vrdd.IssueNumberYear,
                                   IssueNumberWeek = vrdd.IssueNumberWeek == null ? 0 : (int)vrdd.IssueNumberWeek,
                                   ConversionFactor = vrdd.UnitConversionFactor,
                                   ArticleID = vrdd.ArticleID,
                                   ArticleCode = vrdd.ArticleCode,
                                   ArticleDesignation = vrdd.ArticleDesignation,
                                   IsActive = vrdd.IsActive,
                                   WarehouseCode = vrdd.WarehouseSourceCode,
                                   EntityCode = vrdd.EntityCode == null ? 0 : (int)vrdd.EntityCode,
                                   EntityName = vrdd.EntityName == null ? "" : vrdd.EntityName,
                                   EntityType = vrdd.EntityType,
                                   IsDeleted = vrdd.IsDeleted,
                                   IsClosed = vrdd.IsClosed,
                                   TransactionType = vrdd.TransactionType,
                                   DocumentYear = vrdd.DocumentYear
                               }).Distinct();

            // apply filters
            if ((issueNumberFromCode != "") || (issueNumberToCode != "ZZZZZZZZZZZZZZZ"))
                theQueryTMP =
                    theQueryTMP.Where(ds => string.Compare(ds.IssueNumber, issueNumberFromCode) >= 0 &&
                                     string.Compare(ds.IssueNumber, issueNumberToCode) <= 0);
            // A filter is added only when a bound differs from its no-limit value, and both bounds
            // are inclusive. With the Page_Load defaults, both issue years equal the working year,
            // so this filter applies unless the user widens it.
            if ((issueNumberFromYear != "0") || (issueNumberToYear != "9999"))
                theQueryTMP =
                    theQueryTMP.Where(ds => ds.IssueNumberYear >= Convert.ToInt32(issueNumberFromYear) &&
                                     ds.IssueNumberYear <= Convert.ToInt32(issueNumberToYear));
            // Week range, with 0 and 99 as the no-limit pair.
            if ((issueNumberFromWeek != "0") || (issueNumberToWeek != "99"))
                theQueryTMP =
                    theQueryTMP.Where(ds => ds.IssueNumberWeek >= Convert.ToInt32(issueNumberFromWeek) &&
                                     ds.IssueNumberWeek <= Convert.ToInt32(issueNumberToWeek));
            // Article codes are compared as strings, so the bounds work on text order, not numeric
            // order.
            if ((articleFromCode != "") || (articleToCode != "ZZZZZZZZZZZZZZZZZZZZZ"))
                theQueryTMP =
                    theQueryTMP.Where(ds => string.Compare(ds.ArticleCode, articleFromCode) >= 0 &&
                                     string.Compare(ds.ArticleCode, articleToCode) <= 0);
            // A non-numeric warehouse or entity bound makes Convert.ToInt32 throw once the query
            // runs in runRpt. ProcessReport catches this and shows ReportErrorRunning.
            if ((warehouseFromCode != "0") || (warehouseToCode != "9999"))
                theQueryTMP =
                    theQueryTMP.Where(ds => ds.WarehouseCode >= Convert.ToInt32(warehouseFromCode) && ds.WarehouseCode <= Convert.ToInt32(warehouseToCode));
            // Supplier code range, with 0 and 9999999 as the no-limit pair.
            if ((entityFromCode != "0") || (entityToCode != "9999999"))
                theQueryTMP =
                    theQueryTMP.Where(ds => ds.EntityCode >= Convert.ToInt32(entityFromCode) &&
                                     ds.EntityCode <= Convert.ToInt32(entityToCode));

            // The sort fields are named by string and must match the property names of the
            // anonymous projection. Rows are ordered by supplier, then by article within each
            // supplier.
            var theQuery = theQueryTMP.OrderBy("EntityCode, ArticleCode");

            // get layout and set the data
            ReportMethod.LoadLayout(rpt, PathTools.GetFullReportName(PathTools.eContentType.ReportsTransactions,
                                                                     CurrentSession.Company.Number,
                                                                     report,
                                                                     Convert.ToByte(ddlCustomReport.SelectedValue) == 1));
            rpt.Document.Printer.PrinterName = "";
            // ToList runs the query here, so query and conversion errors surface inside runRpt
            // rather than during rendering.
            rpt.DataSource = theQuery.ToList();
            rpt.Restart();

            // set texts
            ResourceTools.SetResource(Resource, rpt);

            // The labels are filled after SetResource so these values are the ones shown.
            ReportMethod.SetReportLabelContent(rpt, "lblHeader", CurrentSession.Company.ComercialDesignation);
            ReportMethod.SetReportLabelContent(rpt, "lblDateTime", DateTime.Now.ToString());
            ReportMethod.SetReportLabelContent(rpt, "lblQuantityFormat",
                Global.GetQuantityStringFormat(generalConfiguration.QuantityNumberOfDecimals));

            // The filter description starts empty. Each line shows the bounds after substitution,
            // so an empty "to" box appears as its no-limit value.
            ReportMethod.ClearDynamicQuery();
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportDocumentTargetYear") + ": " + year + " " + Resource.GetString("ReportFromArticle") + " " +
                        articleFromCode + " " + Resource.GetString("ReportToArticle") + " " + articleToCode);

            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromWarehouseCode") + " " + warehouseFromCode + " " +
               Resource.GetString("ReportToWarehouse") + " " + warehouseToCode);

            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromArticleIssueNumber") + " " +
                        issueNumberFromCode + " " + Resource.GetString("ReportToArticleIssueNumber") + " " + issueNumberToCode);

            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromArticleIssueNumberYear") + " " +
                        issueNumberFromYear + " " + Resource.GetString("ReportToArticleIssueNumberYear") + " " + issueNumberToYear);

            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromArticleIssueNumberWeek") + " " +
                        issueNumberFromWeek + " " + Resource.GetString("ReportToArticleIssueNumberWeek") + " " + issueNumberToWeek);

            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromSupplier") + " " + entityFromCode + " " +
                        Resource.GetString("ReportToSupplier") + " " + entityToCode);

            // A line is added to the report when the selected database is a read-only one.
            if (IsReadOnlyDatabase(reportCompanyDatabase))
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportUsingReadOnlyDatabase"));
            }

            ReportMethod.ApplyDynamicQuery(rpt);

            rpt.Run(false);
        }

        /// <summary>
        /// Runs on the worker thread. The progress box counts two steps: 0 while preparing, 1 while
        /// printing, and 2 when closing; errors end it at -1.
        /// </summary>
        private void ProcessReport()
        {
            string closeScript = "";
            ProgressBox.SetInfo(Page, ProgressBox.eStates.Running, 2, 0, Resource.GetString("ReportProgressBoxPreparing"), false, true); //preparing

            /* Read form data */
            year = txtYear.Text;
            articleFromCode = txtArticleFromCode.Text;
            articleToCode = txtArticleToCode.Text;
            warehouseFromCode = txtWarehouseFromCode.Text;
            warehouseToCode = txtWarehouseToCode.Text;
            issueNumberFromCode = txtArticleIssueNumberFrom.Text;
            issueNumberToCode = txtArticleIssueNumberTo.Text;
            issueNumberFromYear = txtArticleIssueNumberFromYear.Text;
            issueNumberToYear = txtArticleIssueNumberToYear.Text;
            issueNumberFromWeek = txtArticleIssueNumberFromWeek.Text;
            issueNumberToWeek = txtArticleIssueNumberToWeek.Text;
            entityFromCode = txtEntityFromCode.Text;
            entityToCode = txtEntityToCode.Text;
            // The counter rises before any check, so even a failed run uses up a window number.
            ViewState["purchasesDocumentDevolutionsWindowID"] = (int)ViewState["purchasesDocumentDevolutionsWindowID"] + 1;

            // An empty txtYear means the current working year; a non-numeric or out-of-range one
            // is reported through the progress box.
            if (string.IsNullOrEmpty(year))
                year = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration,
                    CurrentSession.Company).Year.ToString();
            // Only years from 1 to 9999 are accepted, so the DateTime built below cannot throw;
            // any other value ends the run with an error state.
            int yearNumber;
            if (!Int32.TryParse(year, out yearNumber) || yearNumber < DateTime.MinValue.Year || yearNumber > DateTime.MaxValue.Year)
            {
                ProgressBox.SetInfo(Page, ProgressBox.eStates.Error, -1, -1, Resource.GetString("ReportErrorRunning"), false, false);
                return;
            }
            // For a past year the date stays 31 December of that year. For the current year it
            // becomes the day before the working date, since 31 December is later than that date
            // and in the same year. A future year keeps 31 December because its year differs from
            // the working year.
            DateTime endOfYear = new DateTime(yearNumber, 12, 31);
            DateTime application = Global.GetCurrentWorkingDate(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);
            if ((endOfYear > application) && (endOfYear.Year == application.Year)) {
                endOfYear = application.AddDays(-1);
            }
            // The database is chosen for that date. runRpt adds a note to the report when
            // IsReadOnlyDatabase reports it as read-only.
            var db = GetReadOnlyDatabase(endOfYear);

            // The exception is kept instead of rethrown, so the progress box still moves on and
            // the error is logged below.
            Exception ex = null;
            try
            {
                runRpt(db);
            }
            catch (Exception e)
            {
                ex = e;
            }
            // The printing step is shown even after a failed run, before the outcome is checked.
            ProgressBox.SetInfo(Page, ProgressBox.eStates.Running, 2, 1, Resource.GetString("ReportProgressBoxPrinting"), false, true); //printing
            if (ex == null)
            {
                Exception exportEx = null;
                if (Convert.ToByte(ddlSendTo.SelectedValue) == ((byte)(eReportSendTo.Printer)))
                {
                    exportEx = ReportMethod.printRpt(rpt, CurrentSession.TerminalConfiguration.PrinterReports);
                }
                else
                {
                    // Screen and File go through exportRpt, using the format chosen in ddlDocType
                    // and the window counter to make the output name distinct.
                    exportEx = ReportMethod.exportRpt(CurrentSession.Company, CurrentSession.TerminalConfiguration, CurrentSession.Path, (eReportSendTo)(Convert.ToByte(ddlSendTo.SelectedValue)), (eDocumentFormat)(Convert.ToByte(ddlDocType.SelectedValue)), CurrentSession.TerminalConfiguration.DefaultZoomReports, rpt, report, CurrentSession.TerminalConfiguration.Code, (int)ViewState["purchasesDocumentDevolutionsWindowID"]);
                
                    // A script to open the report window is built only after a successful export.
                    // When printing, closeScript stays empty and the box simply closes.
                    if (exportEx == null)
                        closeScript = cWindow.CleanOpenWindowScript(ReportMethod.GetOpenReportWindowScript(this, "ViewReport" + report + ViewState["purchasesDocumentDevolutionsWindowID"], "|PurchasesDocumentDevolutionsReport", ReportMethod.FullHTTPExportFilename, false));

                }
                // The report is released whether or not output succeeded. From here on rpt and
                // ReportMethod are null.
                rpt.Dispose();
                rpt = null;
                ReportMethod = null;

                if (exportEx != null)
                {
                    LogTools.Add(Web.LogTools.eType.FatalError, exportEx.Message, Global.GetFormatedException(exportEx, PageRequest));
                    // The message depends on the destination: ReportErrorPrinting for the printer,
                    // ReportErrorRunning otherwise.
                    ProgressBox.SetInfo(Page, ProgressBox.eStates.Error, -1, -1, Convert.ToByte(ddlSendTo.SelectedValue) == ((byte)(eReportSendTo.Printer)) ? Resource.GetString("ReportErrorPrinting") : Resource.GetString("ReportErrorRunning"), false, false);
                    return;
                }
            }
            else
            {
                LogTools.Add(Web.LogTools.eType.FatalError, ex.Message, Global.GetFormatedException(ex, PageRequest));
                ProgressBox.SetInfo(Page, ProgressBox.eStates.Error, -1, -1, Resource.GetString("ReportErrorRunning") /*Running*/, false, false);
                return;
            }

            // On success the box either runs the open-window script and closes, or just closes.
            if (!String.IsNullOrEmpty(closeScript))
            {
                ProgressBox.SetInfo(Page, ProgressBox.eStates.ExecuteScriptAndClose, 2, 2, "", false, false, closeScript);
            }
            else
            {
                ProgressBox.SetInfo(Page, ProgressBox.eStates.Close, 2, 2, "", false, false, "");
            }
        }

        /// <summary>
        /// Resizes the form and shows or hides the export row to suit the chosen destination. It is
        /// called from Page_Load and whenever the selection changes.
        /// </summary>
        protected void ddlSendTo_SelectedIndexChanged(object sender, EventArgs e)
        {
            ReportMethods.SetReportsFormWindowSize(590, 280, this, PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, report, (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue), ref exportRow, ref ddlDocType, ReportMethod, panelFormFields);
        }

        /// <summary>
        /// These defaults match the no-limit values used in runRpt, so untouched boxes add no
        /// filter. The issue-number years are the exception, since Page_Load overwrites them
        /// afterwards.
        /// </summary>
        private void BindReport()
        {
            txtWarehouseFromCode.Text = "0";
            txtWarehouseToCode.Text = "9999";
            txtEntityFromCode.Text = "0";
            txtEntityToCode.Text = "9999999";
            txtArticleFromCode.Text = "";
            txtArticleToCode.Text = "ZZZZZZZZZZZZZZZZZZZZZ";
            txtArticleIssueNumberFrom.Text = "";
            txtArticleIssueNumberTo.Text = "ZZZZZZZZZZZZZZZ";
            txtArticleIssueNumberFromYear.Text = "0";
            txtArticleIssueNumberToYear.Text = "9999";
            txtArticleIssueNumberFromWeek.Text = "0";
            txtArticleIssueNumberToWeek.Text = "99";
        }
    }
}
