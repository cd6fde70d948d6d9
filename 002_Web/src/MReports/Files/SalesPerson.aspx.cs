/*
 * Lets the user choose a range of sales person codes, a sort order and an active/inactive filter,
 * then builds an ActiveReports report and sends it to screen, printer or file. On first load,
 * Page_Load fills the send-to list and sets the window height; on every load it shows or hides the
 * export row and keeps the height in ViewState to match. Pressing Confirm shows a progress box and
 * runs ProcessReport on a new thread. ProcessReport copies the control values into fields, calls
 * runRpt to query and lay out the report, then prints or exports it and reports the outcome
 * through ProgressBox. The report object and ReportMethod are shared between those two methods,
 * and both are released after output.
 */
using System;
using System.Text;

using DataDynamics.ActiveReports;

using ZXing;
using ZXing.QrCode;

using System.Linq;

using Web.ReportTools;

using System.Data.Linq.Mapping;
using System.Data.Linq;
using Web.WebUserControls;
using System.Linq.Dynamic.Core;

namespace Web.MReports.Files
{
    public partial class SalesPerson : WebUIBasePage
    {
        #region Variables

        /// <summary>
        /// Filled and run by runRpt, then printed or exported by ProcessReport, which disposes it
        /// and sets it to null afterwards.
        /// </summary>
        DataDynamics.ActiveReports.ActiveReport rpt = new DataDynamics.ActiveReports.ActiveReport();

        ReportMethods ReportMethod = new ReportMethods();

        /// <summary>
        /// Used for the custom-layout lookup, the layout path, the export name and the report
        /// window name; runRpt also builds the sort column "SalesPersonCode" from it.
        /// </summary>
        private string report = "SalesPerson";

        /// <summary>
        /// Copied from the text boxes in ProcessReport before runRpt reads them; runRpt turns an
        /// empty upper bound into "ZZZ".
        /// </summary>
        private string salesPersonFromCode = "";
        private string salesPersonToCode = "";

        private ReportTools.eOrderBy orderIndex;
        private ReportTools.eShow showIndex;

        /// <summary>
        /// Captured on the request thread in wucButton_OnCommand so that errors logged from the
        /// worker thread can be formatted with the request.
        /// </summary>
        private System.Web.HttpRequest PageRequest;

        #endregion

        #region Eventos

        public override string PageOptionID
        {
            get
            {
                return "reportFileSalesPerson";
            }
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            wucButtonConfirm.OnButtonClick += new WebUserControls.wucButton.ButtonClickEvent(wucButton_OnCommand);

            ProgressBox.ProgressMessageBoxJavascriptFunction(this, Resource.GetString("ProgressBoxTitle"), "", "Confirm");
        }


        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.IsPostBack)
            {
                BindReport();

                wucButtonConfirm.InitButton("Confirm", "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable);
                wucButtonCancel.OnClick = Window.GetCloseScript();

                ddlSendTo.Items.Add(new System.Web.UI.WebControls.ListItem(Resource.GetString("ReportSendToScreen"), ((byte)eReportSendTo.Screen).ToString()));
                if (Global.ApplicationWorkingModel != eApplicationWorkingModel.SaaS)
                {
                    ddlSendTo.Items.Add(new System.Web.UI.WebControls.ListItem(Resource.GetString("ReportSendToPrinter"), ((byte)eReportSendTo.Printer).ToString()));
                }
                ddlSendTo.Items.Add(new System.Web.UI.WebControls.ListItem(Resource.GetString("ReportSendToFile"), ((byte)eReportSendTo.File).ToString()));
                this.ddlSendTo.SelectedValue = ((byte)eReportSendTo.Screen).ToString();

                txtSalesPersonFromCode.Focus();

                // Counter raised on each run so each report window gets its own name, e.g. the
                // first run opens "ViewReportSalesPerson1".
                this.ViewState["salesPersonWindowID"] = 0;

                // A custom layout adds the custom-report row, so the window is 20 px taller (237
                // instead of 217) and index 1 is preselected.
                if (PathTools.HasCustomVersionOfFile(PathTools.eContentType.ReportsFiles, this.CurrentSession.Company.Number, report))
                {
                    this.ViewState["windowHeight"] = 237;

                    customReportRow.Visible = true;
                    ddlCustomReport.SelectedIndex = 1;

                    Window.Resize(315, 237, false);
                }
                else
                {
                    this.ViewState["windowHeight"] = 217;

                    customReportRow.Visible = false;
                    ddlCustomReport.SelectedIndex = 0;

                    Window.Resize(315, 217, false);
                }

                System.Web.UI.HtmlControls.HtmlImage ajaxProgress = (System.Web.UI.HtmlControls.HtmlImage)this.UpdateProgress1.FindControl("AjaxProgress");
                if (ajaxProgress != null)
                {
                    ajaxProgress.Src = string.Format("{0}ajaxload2.gif", this.CurrentSession.Style.ImagesPath);
                }

                this.ViewState["windowHeightHasChanged"] = false;
            }

            // Registered on every load, postbacks included, outside the first-load block.
            RegisterTextboxHelp(txtSalesPersonFromCode, wucSalesPersonHelpListFromCode);
            RegisterTextboxHelp(txtSalesPersonToCode, wucSalesPersonHelpListToCode);

            // The windowHeightHasChanged flag ensures the export row's 20 px is added or removed
            // only once across postbacks, e.g. 217 → choosing File gives 237 (flag true) →
            // choosing Screen gives 217 again (flag false). Repeated Screen postbacks leave the
            // height unchanged.
            if (Convert.ToByte(this.ddlSendTo.SelectedValue) != ((byte)eReportSendTo.File))
            {
                if ((bool)this.ViewState["windowHeightHasChanged"])
                {
                    this.ViewState["windowHeight"] = (int)this.ViewState["windowHeight"] - 20;
                }

                this.exportRow.Visible = false;
                // Resets the document type to the first entry whenever the export row is hidden.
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
        }


        private void runRpt(DorneTia.DorneTiaDataContext reportCompanyDatabase)
        {
            string orderBy = "";
            string orderDescription = "";
            string showDescription = Resource.GetString("ReportShowBoth");

            wucMessagePanel1.ClearMessage();

            // An empty upper bound becomes "ZZZ", the same default BindReport puts in the text
            // box.
            if (string.IsNullOrEmpty(this.salesPersonToCode))
            {
                this.salesPersonToCode = "ZZZ";
            }

            // Left join on country through DefaultIfEmpty, so a sales person without a matching
            // country is still listed with empty country code and designation. The contact fields
            // are decrypted in the projection.
            var query =

                from salesperson in reportCompanyDatabase.SalesPersons

                from country in reportCompanyDatabase.Countries.Where(country => salesperson.CountryID == country.ID).DefaultIfEmpty()

                select new
                {
                    salesperson.ID,
                    salesperson.SalesPersonCode,
                    salesperson.Name,
                    salesperson.IsActive,
                    Address = Encryption.GenericDecryptWithKey(salesperson.Address),
                    ZipCode = Encryption.GenericDecryptWithKey(salesperson.ZipCode),
                    salesperson.CountryID,
                    Phone = Encryption.GenericDecryptWithKey(salesperson.Phone),
                    Fax = Encryption.GenericDecryptWithKey(salesperson.Fax),
                    Email = Encryption.GenericDecryptWithKey(salesperson.Email),
                    Mobile = Encryption.GenericDecryptWithKey(salesperson.Mobile),
                    salesperson.TaxPayerID,
                    salesperson.Remarks,
                    salesperson.RemarksChangedUserAccountID,
                    salesperson.RemarksChangedDateTime,
                    salesperson.DBTimeStamp,
                    CountryCode = (country == null) ? "" : country.Code,
                    CountryDesignation = (country == null) ? "" : country.Designation
                };


            // orderBy is a column name string passed to the dynamic OrderBy below: Code gives
            // "SalesPersonCode" and Name gives "Name".
            switch (this.orderIndex)
            {
                case ReportTools.eOrderBy.Code:
                    orderBy = report + "Code";
                    orderDescription = Resource.GetString("SalesPersonCode");
                    break;

                case ReportTools.eOrderBy.Name:
                    orderBy = "Name";
                    orderDescription = Resource.GetString("SalesPersonName");
                    break;
            }

            // The range filter is applied only when it differs from the default "" to "ZZZ". Both
            // bounds are inclusive, e.g. from "A10" to "B" keeps codes with A10 ≤ code ≤ B.
            if ((this.salesPersonFromCode != "") || (this.salesPersonToCode != "ZZZ"))
            {
                query = query.Where(q => string.Compare(q.SalesPersonCode, this.salesPersonFromCode) >= 0 && string.Compare(q.SalesPersonCode, this.salesPersonToCode) <= 0);
            }

            // Any other show value leaves the query unfiltered and keeps the "ReportShowBoth"
            // description.
            switch (this.showIndex)
            {
                case ReportTools.eShow.Active:
                    query = query.Where(q => q.IsActive);
                    showDescription = Resource.GetString("ReportShowActive");
                    break;

                case ReportTools.eShow.Inactive:
                    query = query.Where(q => q.IsActive == false);
                    showDescription = Resource.GetString("ReportShowInActive");
                    break;

            }

            query = query.OrderBy(orderBy);
            // The layout path points to the company's custom version when the custom-report list
            // value is 1.
            ReportMethod.LoadLayout(rpt, PathTools.GetFullReportName(PathTools.eContentType.ReportsFiles, this.CurrentSession.Company.Number, this.report, Convert.ToByte(this.ddlCustomReport.SelectedValue) == 1));

            rpt.Document.Printer.PrinterName = "";
            // ToList runs the query here, so the decryption and filters are evaluated before the
            // report is restarted.
            rpt.DataSource = query.ToList();
            rpt.Restart();

            ResourceTools.SetResource(this.Resource, rpt);
            ReportMethod.SetReportLabelContent(rpt, "lblHeader", this.CurrentSession.Company.ComercialDesignation);
            ReportMethod.SetReportLabelContent(rpt, "lblDateTime", DateTime.Now.ToString());

            // Builds the lblDynamicQuery text from the range, the sort order, the show filter and,
            // when used, a read-only database note.
            ReportMethod.ClearDynamicQuery();
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromSalesPersonCode") + " " + this.salesPersonFromCode + " " + Resource.GetString("ReportToSalesPerson") + " " + this.salesPersonToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportOrderBy") + " " + orderDescription);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportShow") + ": " + showDescription);
            if (IsReadOnlyDatabase(reportCompanyDatabase))
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportUsingReadOnlyDatabase"));
            }
            ReportMethod.ApplyDynamicQuery(rpt, "lblDynamicQuery");

            rpt.Run(false);
        }

        /// <summary>
        /// Only the "Confirm" command is handled. It registers the progress box script, stores the
        /// request for later logging and starts ProcessReport on a new thread, so the report does
        /// not run on the request thread.
        /// </summary>
        private void wucButton_OnCommand(string command, string argument)
        {
            if (command == "Confirm")
            {
                System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "ProgressBox", string.Format(ProgressBox.GetMessageBoxProgressScript(this, ""), command), true);
                PageRequest = this.Page.Request;
                Global.CallMethodInANewThread(ProcessReport);
            }
        }


        /// <summary>
        /// Progress is reported as two steps: step 0 while preparing, step 1 while printing, and 2
        /// of 2 when the box closes or shows an error.
        /// </summary>
        private void ProcessReport()
        {
            string openScript = "";
            
            ProgressBox.SetInfo(Page, ProgressBox.eStates.Running, 2, 0, Resource.GetString("ReportProgressBoxPreparing"));

            this.salesPersonFromCode = this.txtSalesPersonFromCode.Text;
            this.salesPersonToCode = this.txtSalesPersonToCode.Text;
            this.orderIndex = (ReportTools.eOrderBy)Convert.ToByte(this.ddlOrder.SelectedValue);
            this.showIndex = (ReportTools.eShow)Convert.ToByte(this.ddlShow.SelectedValue);

            // Raised before export so the export and the window name use the new number.
            this.ViewState["salesPersonWindowID"] = (int)this.ViewState["salesPersonWindowID"] + 1;

            // The database handle is taken for the day before the current working date.
            var reportCompanyDatabase = GetReadOnlyDatabase(Global.GetCurrentWorkingDate(generalConfiguration, this.CurrentSession.TerminalConfiguration, CurrentSession.Company).AddDays(-1));
            Exception ex = null;
            // Exceptions from runRpt are kept in ex and logged below, which skips the output step.
            try
            {
                runRpt(reportCompanyDatabase);
            }
            catch (Exception e)
            {
                ex = e;
            }

            ProgressBox.SetInfo(Page, ProgressBox.eStates.Running, 2, 1, Resource.GetString("ReportProgressBoxPrinting"));

            if (ex == null)
            {
                Exception e = null;
                // Printer goes to printRpt. Screen and File both go to exportRpt, and only a
                // successful export builds the script that opens the report window.
                if (Convert.ToByte(this.ddlSendTo.SelectedValue) == ((byte)eReportSendTo.Printer))
                {
                    e = ReportMethod.printRpt(rpt, this.CurrentSession.TerminalConfiguration.PrinterReports);
                }
                else
                {
                    e = ReportMethod.exportRpt(this.CurrentSession.Company, this.CurrentSession.TerminalConfiguration, this.CurrentSession.Path, (eReportSendTo)Convert.ToByte(this.ddlSendTo.SelectedValue), (eDocumentFormat)Convert.ToByte(this.ddlDocType.SelectedValue), this.CurrentSession.TerminalConfiguration.DefaultZoomReports, rpt, report, CurrentSession.TerminalConfiguration.Code, (int)this.ViewState["salesPersonWindowID"]);

                    if (e == null)
                    {                 
                        openScript = cWindow.CleanOpenWindowScript(ReportMethod.GetOpenReportWindowScript(this, "ViewReport" + report + (int)this.ViewState["salesPersonWindowID"], "|SalesPersonReport", ReportMethod.FullHTTPExportFilename, false));
                    }
                }
                
                // The report is disposed and both fields cleared whether or not printing or export
                // failed; the error check comes after.
                this.rpt.Dispose();
                this.rpt = null;
                this.ReportMethod = null;

                if (e != null)
                {
                    this.LogTools.Add(LogTools.eType.FatalError, e.Message, Global.GetFormatedException(e, PageRequest));
                    // The error text depends on the target: a print error for Printer, a run error
                    // otherwise.
                    ProgressBox.SetInfo(Page, ProgressBox.eStates.Error, -1, -1, (Convert.ToByte(this.ddlSendTo.SelectedValue) == (byte)eReportSendTo.Printer) ? Resource.GetString("ReportErrorPrinting") : Resource.GetString("ReportErrorRunning"), false, false);

                    return;
                }
            }
            else
            {
                this.LogTools.Add(LogTools.eType.FatalError, ex.Message, Global.GetFormatedException(ex, PageRequest));
                ProgressBox.SetInfo(Page, ProgressBox.eStates.Error, -1, -1, Resource.GetString("ReportErrorRunning"), false, false);
                return;
            }

            // On success the box runs the open-window script and closes if there is one, as after
            // an export. Otherwise, as after printing, it just closes.
            if(!string.IsNullOrEmpty(openScript))
            {
                ProgressBox.SetInfo(Page, ProgressBox.eStates.ExecuteScriptAndClose, 2, 2, "", false, false, openScript);
            }
            else
            {
                ProgressBox.SetInfo(Page, ProgressBox.eStates.Close, 2, 2, "", false, false, "");
            }
        }

        /// <summary>
        /// Sets the default range "" to "ZZZ", which runRpt treats as "no code filter".
        /// </summary>
        private void BindReport()
        {
            this.txtSalesPersonFromCode.Text = "";
            this.txtSalesPersonToCode.Text = "ZZZ";
        }
        #endregion
    }
}
