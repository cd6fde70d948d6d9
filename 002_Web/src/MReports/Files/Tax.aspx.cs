/*
 * Builds and delivers a report listing taxes and fees with their rates, from a dialog page. On
 * first load Page_Load fills the send-to list, sets the default code range and sizes the window;
 * on every load it shows or hides the export-format row. Pressing Confirm registers the progress
 * box script, keeps the request and passes ProcessReport to Global.CallMethodInANewThread.
 * ProcessReport copies the form values into the filter fields and runs runRpt against a read-only
 * database. It then prints or exports the result and tells the progress box to close, run an
 * open-window script or show an error. runRpt joins each tax fee with its rates into cReportRow
 * objects, filters and sorts them, and binds them to the loaded layout.
 */
using DorneTia;
using DataDynamics.ActiveReports.Export.Pdf;
using DataDynamics.ActiveReports.Export.Xls;
using System;
using System.Data;
using System.Linq;
using System.Data.Linq;
using System.Linq.Expressions;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Web.WebUserControls;
using System.Threading;
using Web.ReportTools;
using System.Linq.Dynamic.Core;

namespace Web.MReports.Files
{
    public partial class Tax : WebUIBasePage
    {
        /// <summary>
        /// Created with each page instance and disposed, then set to null, at the end of
        /// ProcessReport once printing or exporting has been attempted.
        /// </summary>
        private DataDynamics.ActiveReports.ActiveReport rpt = new DataDynamics.ActiveReports.ActiveReport();
        private Web.ReportTools.ReportMethods ReportMethod = new Web.ReportTools.ReportMethods();

        /// <summary>
        /// Base report name: passed to the custom-file check, layout lookup and export, and used in
        /// the view window name.
        /// </summary>
        private string report = "Tax";
        /// <summary>
        /// Filled from the form in ProcessReport just before runRpt reads it, so it is only
        /// meaningful during a Confirm run.
        /// </summary>
        private string taxFromCode = "";
        private string taxToCode = "";
        private Web.ReportTools.eOrderBy orderIndex;
        private Web.ReportTools.eShow showIndex;
        /// <summary>
        /// Set in the Confirm handler before ProcessReport starts, and handed to
        /// Global.GetFormatedException when a failure is logged.
        /// </summary>
        private HttpRequest PageRequest;
        

        #region Cstr, Override

        public override string PageOptionID
        {
            get
            {
                return "reportFileTaxes";
            }
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            // Confirm is routed through the button's command event, and wucButton_OnCommand acts
            // only on the "Confirm" command.
            this.wucButtonConfirm.OnButtonClick += new Web.WebUserControls.wucButton.ButtonClickEvent(this.wucButton_OnCommand);

            // Registers the client progress box that the Confirm handler later opens and that
            // ProcessReport updates.
            ProgressBox.ProgressMessageBoxJavascriptFunction(this, Resource.GetString("ProgressBoxTitle"), "", "Confirm");
        }

        #region Events
        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (!IsPostBack)
            {
                BindReport();
                // Cancel gets the window close script. The same script is also given to
                // OverrideFormKeyEscape below.
                wucButtonConfirm.InitButton("Confirm", "", Web.WebUserControls.wucButton.eType.Normal, Web.WebUserControls.wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", Web.WebUserControls.wucButton.eType.Normal, Web.WebUserControls.wucButton.eState.Enable);
                wucButtonCancel.OnClick = Window.GetCloseScript();
                ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToScreen"), ((byte)eReportSendTo.Screen).ToString()));

                // The printer option is left out under the SaaS model, so there the list offers
                // only screen and file.
                if (Global.ApplicationWorkingModel != eApplicationWorkingModel.SaaS)
                    ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToPrinter"), ((byte)eReportSendTo.Printer).ToString()));

                ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToFile"), ((byte)eReportSendTo.File).ToString()));


                ddlSendTo.SelectedValue = ((byte)eReportSendTo.Screen).ToString();

                this.txtTaxFromCode.Focus();
                // Counter for the report window; ProcessReport increments it on each run.
                this.ViewState["taxWindowID"] = 0;

                // When the company has its own version of this report file, the custom-layout row
                // is shown and preselected (index 1), and the window is made taller. Example: 237
                // here against 217 without the row.
                if (PathTools.HasCustomVersionOfFile(PathTools.eContentType.ReportsFiles, CurrentSession.Company.Number, this.report))
                {
                    this.ViewState["windowHeight"] = 237;
                    this.customReportRow.Visible = true;
                    this.ddlCustomReport.SelectedIndex = 1;
                    this.Window.Resize(315, 237);
                }
                else
                {
                    this.ViewState["windowHeight"] = 217;
                    this.customReportRow.Visible = false;
                    this.ddlCustomReport.SelectedIndex = 0;
                    this.Window.Resize(315, 217);
                }


                // The image is looked up by ID inside the progress template. The null check lets
                // the page load when it is not found.
                HtmlImage progressImage = (HtmlImage)this.UpdateProgress1.FindControl("AjaxProgress");

                if (progressImage != null)
                {
                    progressImage.Src = String.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);
                }

                // Tracks whether the 20 extra pixels for the export row are already counted in
                // windowHeight.
                this.ViewState["windowHeightHasChanged"] = false;
            }

            // Runs on every request, postbacks included, not only on the first load.
            RegisterTextboxHelp(this.txtTaxFromCode,this.wucTaxHelpListFromCode);
            RegisterTextboxHelp(this.txtTaxToCode, this.wucTaxHelpListToCode);

            // The flag keeps the 20-pixel adjustment from repeating across postbacks. Example
            // without a custom row: Screen gives 217; choosing File gives 237 and sets the flag;
            // another postback on File stays at 237; going back to Screen gives 217 and clears the
            // flag. On first load the target is Screen and the flag is false, so no subtraction
            // happens.
            if (Convert.ToByte(this.ddlSendTo.SelectedValue) != (byte)eReportSendTo.File)
            {
                if ((bool)this.ViewState["windowHeightHasChanged"])
                {
                    this.ViewState["windowHeight"] = (int)this.ViewState["windowHeight"] - 20;
                }

                this.exportRow.Visible = false;
                // Hiding the export row also resets the document type to its first entry.
                this.ddlDocType.SelectedIndex = 0;
                this.Window.Resize(315, (int)this.ViewState["windowHeight"]);
                this.ViewState["windowHeightHasChanged"] = false;
            }
            else
            {
                if (!((bool)this.ViewState["windowHeightHasChanged"]))
                {
                    this.ViewState["windowHeight"] = (int)this.ViewState["windowHeight"] + 20;
                }

                this.exportRow.Visible = true;
                this.Window.Resize(315, (int)this.ViewState["windowHeight"]);
                this.ViewState["windowHeightHasChanged"] = true;
            }

            OverrideFormKeyEscape(this.Window.GetCloseScript());
            

        }
        #endregion

        #endregion

        #region Process Rpt

        private void runRpt(DorneTia.DorneTiaDataContext reportCompanyDatabase)
        {
            string orderBy = "";
            string orderByLabel = "";
            string showChoice = Resource.GetString("ReportShowBoth");

            // The local currency's decimals and code are passed into every cReportRow and also set
            // the value-format label.
            DorneTia.Currency localCurrency = new BusinessFunctions.BFCurrency(reportCompanyDatabase).GetCurrencyInfo(this.generalConfiguration.LocalCurrencyID);

            this.wucMessagePanel1.ClearMessage();

            // An empty upper bound becomes "ZZZ", which the filter below treats as no upper limit.
            if (string.IsNullOrEmpty(this.taxToCode))
            {
                this.taxToCode = "ZZZ";
            }

            // Each handled choice maps to a cReportRow property name used by the dynamic OrderBy,
            // and to the label shown in the report header.
            switch (this.orderIndex)
            {
                case eOrderBy.Code:

                    orderBy = "Code";
                    orderByLabel = Resource.GetString("TaxFeeCode");
                    break;
                case eOrderBy.Designation:

                    orderBy = "Designation";
                    orderByLabel = Resource.GetString("TaxFeeDesignation");
                    break;
            }            

            // Create IQueryable object for report main data source
            IQueryable<cReportRow> rptQuery =
                    reportCompanyDatabase.TaxFees.Join(reportCompanyDatabase.TaxFeeRates,
                                taxFee => taxFee.ID,
                                taxFeeRate => taxFeeRate.TaxFeeID,
                                (taxFee, taxFeeRate) => new cReportRow(
                                            Global.GetPercentageDecimalCount(),
                                            localCurrency.ArticleDecimals,
                                            localCurrency.CurrencyCode
                                        )
                                    {
                                        Code = taxFee.Code,
                                        Designation = taxFee.Designation,
                                        IsActive = taxFee.IsActive,
                                        Type = taxFee.Type,
                                        TaxablePercentageOfPrice = taxFee.TaxablePercentageOfPrice,
                                        ApplyOrder = taxFee.ApplyOrder,
                                        Percentage = taxFeeRate.Percentage,
                                        FixedAmount = taxFeeRate.FixedAmount,
                                        TaxFeeRateDesignation = taxFeeRate.Designation,
                                        UnitDesignation = taxFeeRate.UnitDesignation
                                    }
                                );

            // The range filter is skipped only for the default pair "" and "ZZZ". Otherwise the
            // bounds are inclusive, by string.Compare. Example: from "B" with an empty "to" (now
            // "ZZZ") keeps codes from "B" up to "ZZZ"; from "A" to "C" keeps "B1" but drops "D".
            if (this.taxFromCode != "" || this.taxToCode != "ZZZ")
            {
                rptQuery = rptQuery.Where(ds => string.Compare(ds.Code, this.taxFromCode) >= 0 && string.Compare(ds.Code, this.taxToCode) <= 0);
            }

            // Any choice other than Active or Inactive leaves the rows unfiltered and keeps the
            // "both" label.
            switch (this.showIndex)
            {
                case eShow.Active:

                    rptQuery = rptQuery.Where(ds => ds.IsActive == true);
                    showChoice = Resource.GetString("ReportShowActive");

                    break;
                case eShow.Inactive:

                    rptQuery = rptQuery.Where(ds => ds.IsActive == false);
                    showChoice = Resource.GetString("ReportShowInActive");
                    break;
            }

            // Sorts by property name through System.Linq.Dynamic.Core, using the name chosen in
            // the switch above.
            rptQuery = rptQuery.OrderBy(orderBy);

            // Set report layout and main datasource
            this.ReportMethod.LoadLayout(this.rpt, PathTools.GetFullReportName(PathTools.eContentType.ReportsFiles,CurrentSession.Company.Number,report,Convert.ToByte(ddlCustomReport.SelectedValue) == 1));
            this.rpt.Document.Printer.PrinterName = "";
            // ToList runs the query here, so filter and sort results are fixed before the report
            // restarts.
            this.rpt.DataSource = rptQuery.ToList();
            this.rpt.Restart();

            ResourceTools.SetResource(this.Resource, this.rpt);

            // Dynamic report information
            this.ReportMethod.SetReportLabelContent(this.rpt, "lblHeader", CurrentSession.Company.ComercialDesignation);
            this.ReportMethod.SetReportLabelContent(this.rpt, "lblDateTime", System.DateTime.Now.ToString());
            this.ReportMethod.SetReportLabelContent(this.rpt, "lblValueFormat",Global.GetValueStringFormat(localCurrency.ArticleDecimals));
            this.ReportMethod.SetReportLabelContent(this.rpt, "lblPercentageFormat", Global.GetPercentageStringFormat());
            this.ReportMethod.SetReportLabelContent(this.rpt, "lblInformativeValueFormat", Global.GetValueStringFormat(4));


            // The filter summary is rebuilt for each run, so text from an earlier run does not
            // carry over.
            this.ReportMethod.ClearDynamicQuery();
            this.ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromTaxCode") + " " + this.taxFromCode + " " + Resource.GetString("ReportToTax") + " " + this.taxToCode);
            this.ReportMethod.AddDynamicQuery(Resource.GetString("ReportOrderBy") + " " + orderByLabel);
            this.ReportMethod.AddDynamicQuery(Resource.GetString("ReportShow") + ": " + showChoice);

            // A line is added to the summary when the data comes from a read-only database.
            if (this.IsReadOnlyDatabase(reportCompanyDatabase))
                this.ReportMethod.AddDynamicQuery(Resource.GetString("ReportUsingReadOnlyDatabase"));

            this.ReportMethod.ApplyDynamicQuery(this.rpt, "lblDynamicQuery");

            // Run report
            this.rpt.Run(false);
        }

        #endregion

        #region Events

        private void wucButton_OnCommand(string command, string argument)
        {
            if (command == "Confirm")
            {
                // The progress box is opened on the client before the report starts, and
                // ProcessReport then updates it through ProgressBox.SetInfo.
                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "ProgressBox", String.Format(ProgressBox.GetMessageBoxProgressScript(this, ""), command), true);
                this.PageRequest = this.Page.Request;
                Global.CallMethodInANewThread(new ThreadStart(this.ProcessReport));
            }
        }

        private void ProcessReport()
        {
            string script = "";

            // The form values are read here, not in the Confirm handler, and are copied into
            // fields that runRpt uses.
            ProgressBox.SetInfo(this.Page,ProgressBox.eStates.Running,2,0, Resource.GetString("ReportProgressBoxPreparing"),false,true);

            this.taxFromCode = this.txtTaxFromCode.Text;
            this.taxToCode = this.txtTaxToCode.Text;

            this.orderIndex = (eOrderBy)Convert.ToByte(this.ddlOrder.SelectedValue);
            this.showIndex = (eShow)Convert.ToByte(this.ddlShow.SelectedValue);

            // Increment file id to avoid the use of cached reports
            this.ViewState["taxWindowID"] = (int)this.ViewState["taxWindowID"] + 1;

            // Get current working date - 1 DAY
            DorneTia.DorneTiaDataContext readOnlyDatabase = this.GetReadOnlyDatabase(Global.GetCurrentWorkingDate(this.generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company).AddDays(-1));

            Exception runException = null;

            try
            {
                // Any exception from building the report is kept and handled after the progress
                // step below, so it is logged instead of thrown.
                runRpt(readOnlyDatabase);
            }
            catch (Exception ex)
            {
                runException = ex;
            }

            ProgressBox.SetInfo(this.Page,ProgressBox.eStates.Running,2,1, Resource.GetString("ReportProgressBoxPrinting"),false,true);

            if (runException == null)
            {
                Exception printOrExportException = null;
                
                // Print or Export report
                if (Convert.ToByte(this.ddlSendTo.SelectedValue) == (byte)eReportSendTo.Printer)
                {

                    // Only the Printer target is printed. Screen and File both go through
                    // exportRpt.
                    printOrExportException = ReportMethod.printRpt(this.rpt, CurrentSession.TerminalConfiguration.PrinterReports);
                }
                else
                {
                    // The window counter is passed along with the report name, so each run gets
                    // its own export.
                    printOrExportException = ReportMethod.exportRpt(
                                CurrentSession.Company,
                                CurrentSession.TerminalConfiguration,
                                CurrentSession.Path,
                                (eReportSendTo)Convert.ToByte(this.ddlSendTo.SelectedValue),
                                (eDocumentFormat)Convert.ToByte(this.ddlDocType.SelectedValue),
                                CurrentSession.TerminalConfiguration.DefaultZoomReports,
                                this.rpt,
                                this.report,
                                CurrentSession.TerminalConfiguration.Code,
                                (int)this.ViewState["taxWindowID"]);

                    if (printOrExportException == null)
                    {

                        // The open-window script is built only after a successful export. It reads
                        // ReportMethod.FullHTTPExportFilename, so it must come before ReportMethod
                        // is set to null. After printing, script stays empty.
                        script = cWindow.CleanOpenWindowScript(ReportMethod.GetOpenReportWindowScript((WebUIBasePage)this, "ViewReport" + this.report + this.ViewState["taxWindowID"], "|taxReport", ReportMethod.FullHTTPExportFilename));

                    }
                }

                // The report is released whether printing or exporting succeeded or failed.
                this.rpt.Dispose();
                this.rpt = null;
                this.ReportMethod = null;

                // A print or export failure is logged as a fatal error, and the message names
                // printing or running depending on the chosen target. The method then returns
                // without closing the box.
                if (printOrExportException != null)
                {
                    this.LogTools.Add(Web.LogTools.eType.FatalError, printOrExportException.Message, Global.GetFormatedException(printOrExportException, this.PageRequest),null);
					ProgressBox.SetInfo(this.Page,ProgressBox.eStates.Error,-1,-1,Convert.ToByte(this.ddlSendTo.SelectedValue) == (byte)eReportSendTo.Printer ? Resource.GetString("ReportErrorPrinting") : Resource.GetString("ReportErrorRunning"),false,false);
                    return;
                }
            }
            else
            {
                this.LogTools.Add(Web.LogTools.eType.FatalError, runException.Message, Global.GetFormatedException(runException, this.PageRequest),null);
                ProgressBox.SetInfo(this.Page,ProgressBox.eStates.Error,-1,-1,Resource.GetString("ReportErrorRunning"),false,false);
                return;
            }

            // After a successful export the progress box runs the open-window script and closes.
            // After printing it just closes.
            if (!String.IsNullOrEmpty(script))
            {
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.ExecuteScriptAndClose, 2, 2, "", false, false, script);
            }
            else
            {
                ProgressBox.SetInfo(this.Page,ProgressBox.eStates.Close,2,2,"",false,false,"");
            }
        }

        #endregion

        #region Local Methods

        /// <summary>
        /// These defaults are the exact pair that runRpt treats as "no code filter".
        /// </summary>
        private void BindReport()
        {

            this.txtTaxFromCode.Text = "";
            this.txtTaxToCode.Text = "ZZZ";
        }


        #endregion

        /// <summary>
        /// One report line per tax fee and rate pair. Besides the data columns, it holds the
        /// formatting settings passed to its constructor.
        /// </summary>
        private class cReportRow
        {
            public string Code { get; set; }
            public string Designation { get; set; }
            public bool IsActive { get; set; }

            public byte Type { get; set; }

            public float TaxablePercentageOfPrice { get; set; }

            public byte ApplyOrder { get; set; }

            public float Percentage { get; set; }

            public decimal FixedAmount { get; set; }

            public string TaxFeeRateDesignation { get; set; }

            public string UnitDesignation { get; set; }

            /// <summary>
            /// Text shown for the rate depends on Type. A fixed amount is formatted with the
            /// currency decimals and code, for example 1.5 with two decimals and code EUR gives
            /// "1.50 EUR". Every other type falls back to the percentage with a trailing " %".
            /// </summary>
            public string TaxFeeRateInformation
            {
                get
                {
                    // The decimals and currency code used here come from the constructor, not from
                    // the row's data.
                    if (this.Type == (byte)eTaxFeeType.FixedAmount)
                    {
                        return this.FixedAmount.ToString(Global.GetValueStringFormat(this.valueDecimals)) + " " + this.localCurrencyCode;
                    }

                    return this.Percentage.ToString(Global.GetValueStringFormat(this.percentageDecimals)) + " %";
                }
            }

            /// <summary>
            /// The only constructor overwrites these three values, so the initial values here are
            /// always replaced.
            /// </summary>
            private byte percentageDecimals = 2;
            private byte valueDecimals = 2;
            private string localCurrencyCode = "";

            public cReportRow(byte percentageDecimals, byte valueDecimals, string localCurrencyCode)
            {
                this.percentageDecimals = percentageDecimals;
                this.valueDecimals = valueDecimals;
                this.localCurrencyCode = localCurrencyCode;
            }
        }
    }
}
