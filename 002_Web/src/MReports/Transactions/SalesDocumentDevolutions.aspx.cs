/*
 * Builds a report of closed, non-deleted customer sales document detail lines for one document
 * year, filtered by article, warehouse, issue number, issue year, issue week and customer ranges,
 * and sends it to screen, printer or file through ActiveReports. On first load Page_Load fills the
 * send-to list, the range defaults and the layout choice. Clicking Confirm shows a progress box
 * and starts ProcessReport through Global.CallMethodInANewThread. ProcessReport copies the text
 * boxes into the shared string fields, picks a database for the target year and calls runRpt.
 * runRpt reads those fields, so it only gives the intended result after ProcessReport has filled
 * them. ProcessReport then prints or exports the result and reports each step or error through
 * ProgressBox.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Web.WebUserControls;
using DataDynamics.ActiveReports.Export.Xls;
using System.Linq.Expressions;
using System.IO;
using Web.ReportTools;
using DorneTia;
using System.Data;
using System.Linq.Dynamic.Core;


namespace Web.MReports.Transactions
{
    public class SalesDocumentDevolutions : WebUIBasePage
    { 
        #region Controls

        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected ScriptManager ScriptManager1;
        protected UpdateProgress UpdateProgress1;
        protected Panel panelFormFields;
        protected UpdatePanel UpdatePanel1;
        protected Label lblTargetYear;
        protected TextBox txtYear;
        protected RangeValidator rvYear;
        protected Label lblFromArticleCode;
        protected TextBox txtArticleFromCode;
        protected wucHelpList wucArticleHelpListFromCode;
        protected Label lblToArticle;
        protected TextBox txtArticleToCode;
        protected wucHelpList wucArticleHelpListToCode;
        protected Label lblWarehouseFromCode;
        protected TextBox txtWarehouseFromCode;
        protected wucHelpList wucWarehouseHelpListFromCode;
        protected RangeValidator rvWarehouseFromCode;
        protected Label lblTo;
        protected TextBox txtWarehouseToCode;
        protected wucHelpList wucWarehouseHelpListToCode;
        protected RangeValidator rvWarehouseToCode;
        protected Label lblArticleIssueNumberFrom;
        protected TextBox txtArticleIssueNumberFrom;
        protected Label Label2;
        protected TextBox txtArticleIssueNumberTo;
        protected Label lblArticleIssueNumberFromYear;
        protected TextBox txtArticleIssueNumberFromYear;
        protected RangeValidator rvArticleIssueNumberFromYear;
        protected Label Label3;
        protected TextBox txtArticleIssueNumberToYear;
        protected RangeValidator rvArticleIssueNumberToYear;
        protected Label lblArticleIssueNumberFromWeek;
        protected TextBox txtArticleIssueNumberFromWeek;
        protected wucNumericUpDown wucNUDFromNumberOfDays;
        protected RangeValidator rvArticleIssueNumberFromWeek;
        protected Label Label1;
        protected TextBox txtArticleIssueNumberToWeek;
        protected wucNumericUpDown wucNUDArticleIssueNumberToWeek;
        protected RangeValidator rvArticleIssueNumberToWeek;
        protected Label lblFromEntityCode;
        protected TextBox txtEntityFromCode;
        protected wucHelpList wucEntityHelpListFromCode;
        protected RangeValidator rvEntityFromCode;
        protected Label lblToEntityCode;
        protected TextBox txtEntityToCode;
        protected wucHelpList wucEntityHelpListToCode;
        protected RangeValidator rvEntityToCode;
        protected Label lblSendTo;
        protected DropDownList ddlSendTo;
        protected HtmlTableRow exportRow;
        protected Label lblDocType;
        protected DropDownList ddlDocType;
        protected HtmlTableRow customReportRow;
        protected Label lblCustomReport;
        protected DropDownList ddlCustomReport;
        protected UpdatePanel UpdatePanel2;
        protected wucButton wucButtonConfirm;
        protected wucButton wucButtonCancel;
        protected wucMessagePanel wucMessagePanel1;

        #endregion

        #region Private Properties

        /// <summary>
        /// Set by the Confirm handler before the worker starts, so ProcessReport can pass the
        /// request to Global.GetFormatedException when it logs a failure.
        /// </summary>
        private HttpRequest PageRequest;
        /// <summary>
        /// Laid out, filled and run by runRpt. On the path where runRpt succeeds, ProcessReport
        /// disposes it and sets it to null once printing or exporting has been tried.
        /// </summary>
        DataDynamics.ActiveReports.ActiveReport rpt = new DataDynamics.ActiveReports.ActiveReport();
        /// <summary>
        /// Keeps the dynamic query lines between ClearDynamicQuery and ApplyDynamicQuery, and after
        /// an export holds FullHTTPExportFilename for the window script. ProcessReport sets it to
        /// null on the same path as rpt.
        /// </summary>
        ReportTools.ReportMethods ReportMethod = new ReportTools.ReportMethods();

        /// <summary>
        /// One name serves for the custom-layout check, the layout path, the export file and the
        /// report window name.
        /// </summary>
        string report = "SalesDocumentDevolutions";

        // Parameters
        string year = "";
        /// <summary>
        /// These range fields start empty. ProcessReport overwrites them from the text boxes, and
        /// runRpt then swaps any empty one for the widest bound.
        /// </summary>
        string articleFromCode = "";
        string articleToCode = "";
        string warehouseFromCode = "";
        string warehouseToCode = "";
        string issueNumberFromCode = "";
        string issueNumberToCode = "";
        string issueNumberFromYear = "";
        string issueNumberToYear = "";
        string issueNumberFromWeek = "";
        string issueNumberToWeek = "";
        string entityFromCode = "";
        string entityToCode = "";


        #endregion

        #region Initialization

        public override string PageOptionID
        {
            get { return "reportTransactionsSalesDocumentDevolutions"; }
        }

        /// <summary>
        /// The Confirm handler is attached here on every request, postbacks included. The button's
        /// click on a postback would otherwise reach no handler.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);



            wucButtonConfirm.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);

            // Registers the client progress-box function that the startup script from the Confirm
            // handler later calls.
            ProgressBox.ProgressMessageBoxJavascriptFunction(this, Resource.GetString("ProgressBoxTitle"), "", "Confirm");
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                BindReport();

                wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);

                wucButtonCancel.OnClick = Window.GetCloseScript();

                // Each item's value is the eReportSendTo member as a byte string. ProcessReport
                // and ddlSendTo_SelectedIndexChanged read it back with Convert.ToByte.
                ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToScreen"), ((byte)eReportSendTo.Screen).ToString()));

                // In the SaaS working model the printer option is left out, so only screen and
                // file can be chosen.
                if (Global.ApplicationWorkingModel != eApplicationWorkingModel.SaaS)
                  ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToPrinter"), ((byte)eReportSendTo.Printer).ToString()));
                ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToFile"), ((byte)eReportSendTo.File).ToString()));

                ddlSendTo.SelectedValue = ((byte)eReportSendTo.Screen).ToString();

                // Counter for report windows. ProcessReport adds one before each export, so each
                // run opens a window with its own name.
                ViewState["salesDocumentDevolutionsWindowID"] = 0;

                DateTime currentDateTime = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration,
                    CurrentSession.Company);

                txtYear.Text = currentDateTime.Year.ToString();
                // These two lines replace the "0" and "9999" that BindReport just wrote. By
                // default, then, the issue-number-year filter in runRpt is active and limited to
                // the working year.
                txtArticleIssueNumberFromYear.Text = currentDateTime.Year.ToString();
                txtArticleIssueNumberToYear.Text = currentDateTime.Year.ToString();

                // The row is shown only when the company has its own version of this report.
                // runRpt treats a selected value of 1 as a request for the custom layout.
                if (PathTools.HasCustomVersionOfFile(PathTools.eContentType.ReportsFiles,
                         CurrentSession.Company.Number, report))
                {
                    customReportRow.Visible = true;
                    ddlCustomReport.SelectedIndex = 1; //always defaults to use custom reports
                }
                else
                {
                    customReportRow.Visible = false;
                    ddlCustomReport.SelectedIndex = 0;
                }

                HtmlImage ajaxProgress = (HtmlImage)UpdateProgress1.FindControl("AjaxProgress");
                if (ajaxProgress != null) ajaxProgress.Src = string.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);

                // Called with null arguments only for its side effect: it sizes the window and
                // shows or hides the export row for the default Screen choice.
                ddlSendTo_SelectedIndexChanged(null, null); //just to reset element visibility
            }

            // These registrations sit outside the IsPostBack block, so they run again on every
            // request.
            RegisterTextboxHelp(txtArticleFromCode, wucArticleHelpListFromCode);
            RegisterTextboxHelp(txtArticleToCode, wucArticleHelpListToCode);
            RegisterTextboxHelp(txtWarehouseFromCode, wucWarehouseHelpListFromCode);
            RegisterTextboxHelp(txtWarehouseToCode, wucWarehouseHelpListToCode);
            RegisterTextboxHelp(txtEntityFromCode, wucEntityHelpListFromCode);
            RegisterTextboxHelp(txtEntityToCode, wucEntityHelpListToCode);

            OverrideFormKeyEscape(Window.GetCloseScript()); //overrides the ESC button to close window
        }

        #endregion

        #region Main Method

        /// <summary>
        /// Fills defaults for empty bounds and builds the query. It adds a range filter only when a
        /// bound differs from its default, then binds the sorted rows to the layout. It also writes
        /// the header labels and one line per range and runs the report. Exceptions are not caught
        /// here; they pass up to ProcessReport.
        /// </summary>
        private void runRpt(DorneTiaDataContext reportCompanyDatabase)
        {
            wucMessagePanel1.ClearMessage();

            if (string.IsNullOrEmpty(year))
                year = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration,
                    CurrentSession.Company).Year.ToString();
            // Each default matches what BindReport puts in the text box, so an untouched field and
            // a cleared one both turn off their filter. Example: warehouse "" and "" become "0"
            // and "9999", so the warehouse test below is false and no warehouse filter is added.
            // Article and issue-number lower bounds stay "", since every string compares at or
            // above "".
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

            // Distinct is applied to the whole projected row. DocumentDetailID is part of it, so
            // two detail lines that match in every other field are not merged.
            var theQueryTMP = (from vrdd in reportCompanyDatabase.ViewReportDocumentDetails
                               where vrdd.DocumentYear == Convert.ToInt32(year)
                                     && vrdd.TransactionType == (byte)eTransactionType.Sales
                                     && vrdd.EntityType == (byte)eEntityType.Customer
                                     && vrdd.IsDeleted == false
                                     && vrdd.IsClosed == true
                               select new
                               {
                                   // The null checks below turn a missing issue number, issue
                                   // year, issue week, entity code or name into "" or 0. A lower
                                   // bound of 0 or "" therefore still includes such rows, while
                                   // any higher lower bound leaves them out.
                                   DocumentDetailID = vrdd.DocumentDetailID,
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
            // Both bounds are inclusive. Example: from "2020" to "9999" keeps rows with
            // IssueNumberYear 2020 and later. A bound that is not a whole number makes the query
            // fail inside runRpt, and ProcessReport reports that as a run error.
            if ((issueNumberFromYear != "0") || (issueNumberToYear != "9999"))
                theQueryTMP =
                    theQueryTMP.Where(ds => ds.IssueNumberYear >= Convert.ToInt32(issueNumberFromYear) &&
                                     ds.IssueNumberYear <= Convert.ToInt32(issueNumberToYear));
            if ((issueNumberFromWeek != "0") || (issueNumberToWeek != "99"))
                theQueryTMP =
                    theQueryTMP.Where(ds => ds.IssueNumberWeek >= Convert.ToInt32(issueNumberFromWeek) &&
                                     ds.IssueNumberWeek <= Convert.ToInt32(issueNumberToWeek));
            // Article codes are compared as strings, not numbers, so "10" sorts before "9". The
            // long run of Z stands in for "no upper limit" here and in the test above.
            if ((articleFromCode != "") || (articleToCode != "ZZZZZZZZZZZZZZZZZZZZZ"))
                theQueryTMP =
                    theQueryTMP.Where(ds => string.Compare(ds.ArticleCode, articleFromCode) >= 0 &&
                                     string.Compare(ds.ArticleCode, articleToCode) <= 0);
            // Warehouse and entity codes are compared as integers, unlike article and issue codes.
            if ((warehouseFromCode != "0") || (warehouseToCode != "9999"))
                theQueryTMP =
                    theQueryTMP.Where(ds => ds.WarehouseCode >= Convert.ToInt32(warehouseFromCode) && ds.WarehouseCode <= Convert.ToInt32(warehouseToCode));
            if ((entityFromCode != "0") || (entityToCode != "9999999"))
                theQueryTMP =
                    theQueryTMP.Where(ds => ds.EntityCode >= Convert.ToInt32(entityFromCode) &&
                                     ds.EntityCode <= Convert.ToInt32(entityToCode));

            // This string overload of OrderBy comes from System.Linq.Dynamic.Core. Rows are
            // ordered by customer code, then article code.
            var theQuery = theQueryTMP.OrderBy("EntityCode, ArticleCode");

            // get layout and set the data
            ReportMethod.LoadLayout(rpt, PathTools.GetFullReportName(PathTools.eContentType.ReportsTransactions,
                                                                     CurrentSession.Company.Number,
                                                                     report,
                                                                     Convert.ToByte(ddlCustomReport.SelectedValue) == 1));
            rpt.Document.Printer.PrinterName = "";
            // ToList runs the query at this point. Database and conversion errors therefore
            // surface inside runRpt, before anything is printed or exported.
            rpt.DataSource = theQuery.ToList();
            rpt.Restart();

            // set texts
            ResourceTools.SetResource(Resource, rpt);

            ReportMethod.SetReportLabelContent(rpt, "lblHeader", CurrentSession.Company.ComercialDesignation);
            ReportMethod.SetReportLabelContent(rpt, "lblDateTime", DateTime.Now.ToString());
            // The quantity format follows the configured number of decimals for quantities.
            ReportMethod.SetReportLabelContent(rpt, "lblQuantityFormat",
                Global.GetQuantityStringFormat(generalConfiguration.QuantityNumberOfDecimals));

            // ReportMethod keeps lines between calls, so it is cleared before the six range lines
            // are added. The lines show bounds after defaulting; an empty "to article", for
            // example, prints as the run of Z.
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

            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromCustomer") + " " + entityFromCode + " " +
                        Resource.GetString("ReportToCustomer") + " " + entityToCode);

            // An extra line marks output that was drawn from the read-only database.
            if (IsReadOnlyDatabase(reportCompanyDatabase))
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportUsingReadOnlyDatabase"));
            }

            // The range lines must be applied before Run renders the report.
            ReportMethod.ApplyDynamicQuery(rpt);

            rpt.Run(false);
        }
        #endregion

        #region Button Events

        /// <summary>
        /// Only the "Confirm" command is handled. The progress script is registered for the current
        /// response, and the report work then continues outside this handler.
        /// </summary>
        private void wucButton_OnCommand(string command, string argument)
        {
            if (command == "Confirm")
            {
                ScriptManager.RegisterStartupScript(this, GetType(),
                 "ProgressBox", String.Format(ProgressBox.GetMessageBoxProgressScript(this, ""), command), true);

                // Captured before the new thread starts, because ProcessReport needs it only if it
                // has to log an error.
                PageRequest = Page.Request;
                Global.CallMethodInANewThread(ProcessReport);
            }
        }

        /// <summary>
        /// The progress box uses two steps: 0 while preparing, 1 while printing or exporting, and 2
        /// when it closes.
        /// </summary>
        private void ProcessReport()
        {
            string script = string.Empty;

            ProgressBox.SetInfo(Page, ProgressBox.eStates.Running, 2, 0,
                Resource.GetString("ReportProgressBoxPreparing"), false, true);

            // get parameters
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

            // Example: on the first run the counter goes from 0 to 1 and the window is named
            // "ViewReportSalesDocumentDevolutions1".
            ViewState["salesDocumentDevolutionsWindowID"] = (int)ViewState["salesDocumentDevolutionsWindowID"] + 1;

            if (string.IsNullOrEmpty(year))
                year = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration,
                    CurrentSession.Company).Year.ToString();
            // The database is chosen by a date in the target year, normally 31 December.
            DateTime targetDatabaseDateTime = new DateTime(Convert.ToInt32(year), 12, 31);

            DateTime workingCurrentDateTime = Global.GetCurrentWorkingDate(generalConfiguration, CurrentSession.TerminalConfiguration,
                    CurrentSession.Company);

            // The date is pulled back only for the working year, when 31 December is still ahead;
            // then the day before the working date is used. A past year keeps 31 December, and so
            // does a later year, because its year differs.
            if ((targetDatabaseDateTime > workingCurrentDateTime) && (targetDatabaseDateTime.Year == workingCurrentDateTime.Year))
            {
                targetDatabaseDateTime = workingCurrentDateTime.AddDays(-1);
            }

            var reportCompanyDatabase = GetReadOnlyDatabase(targetDatabaseDateTime);

            // Failures are captured rather than rethrown so the progress box can be switched to an
            // error state for the user.
            Exception theException = null;
            try
            {
                runRpt(reportCompanyDatabase);
            }
            catch (Exception ex)
            {
                theException = ex;
            }

            ProgressBox.SetInfo(Page, ProgressBox.eStates.Running, 2, 1,
                Resource.GetString("ReportProgressBoxPrinting"), false, true);

            if (theException == null)
            {
                Exception theSecondException = null;
                // Printer output goes straight to the terminal's report printer. Screen and file
                // both go through exportRpt.
                if (Convert.ToByte(ddlSendTo.SelectedValue) == (byte)eReportSendTo.Printer)
                    theSecondException = ReportMethod.printRpt(rpt, CurrentSession.TerminalConfiguration.PrinterReports);
                else
                {
                    theSecondException = ReportMethod.exportRpt(CurrentSession.Company, CurrentSession.TerminalConfiguration,
                                                                CurrentSession.Path,
                                                       (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue),
                                                       (ReportTools.eDocumentFormat)Convert.ToByte(ddlDocType.SelectedValue),
                                                       CurrentSession.TerminalConfiguration.DefaultZoomReports,
                                                       rpt, report, CurrentSession.TerminalConfiguration.Code,
                                                       ((int)ViewState["salesDocumentDevolutionsWindowID"]));

                    // A window script is built only after a successful export. A printed report
                    // leaves script empty.
                    if (theSecondException == null)
                        script =
                            cWindow.CleanOpenWindowScript(
                                ReportMethod.GetOpenReportWindowScript((WebUIBasePage)this, "ViewReport" + report + ViewState["salesDocumentDevolutionsWindowID"],
                                "|SalesDocumentDevolutionsReport", ReportMethod.FullHTTPExportFilename));
                }

                // The report and helper are released only on this path. A failure in runRpt leaves
                // them in place.
                rpt.Dispose();
                rpt = null;
                ReportMethod = null;

                // The message shown depends on whether printing or exporting failed.
                if (theSecondException != null)
                {
                    LogTools.Add(
                        LogTools.eType.FatalError,
                        theSecondException.Message,
                        Global.GetFormatedException(theSecondException, PageRequest));

                    ProgressBox.SetInfo(Page, ProgressBox.eStates.Error, -1, -1,
                        Convert.ToByte(ddlSendTo.SelectedValue) == (byte)eReportSendTo.Printer ? Resource.GetString("ReportErrorPrinting") : Resource.GetString("ReportErrorRunning"), false, false);

                    return;
                }
            }
            else
            {
                // A failure while building or running the report is logged the same way, but
                // always shown as a run error.
                LogTools.Add(
                    LogTools.eType.FatalError,
                      theException.Message,
                      Global.GetFormatedException(theException, PageRequest));

                ProgressBox.SetInfo(Page, ProgressBox.eStates.Error, -1, -1,
                        Resource.GetString("ReportErrorRunning"), false, false);

                return;
            }

            // When a script was built, the progress box runs it, which opens the exported report,
            // and then closes. Otherwise, as after printing, it just closes.
            if (!string.IsNullOrEmpty(script))
            {
                ProgressBox.SetInfo(Page, ProgressBox.eStates.ExecuteScriptAndClose, 2, 2, "", false, false, script);
            }
            else
            {
                ProgressBox.SetInfo(Page, ProgressBox.eStates.Close, 2, 2, "", false, false);
            }
        }

        /// <summary>
        /// Sets the form window to 590 by 270 for this report and send-to choice, and passes
        /// exportRow and ddlDocType by ref so the document-type row can be adjusted.
        /// </summary>
        protected void ddlSendTo_SelectedIndexChanged(object sender, EventArgs e)
        {
            ReportMethods.SetReportsFormWindowSize(590, 270, this,
                PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, report,
                (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue), ref exportRow, ref ddlDocType,
                ReportMethod, panelFormFields);
        }

        #endregion

        /// <summary>
        /// Writes the text box defaults, each equal to the sentinel that runRpt uses, so an
        /// untouched range adds no filter.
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
            // Page_Load overwrites these two year values with the working year right after this
            // call.
            txtArticleIssueNumberFromYear.Text = "0";
            txtArticleIssueNumberToYear.Text = "9999";
            txtArticleIssueNumberFromWeek.Text = "0";
            txtArticleIssueNumberToWeek.Text = "99";
        }
    }
}
