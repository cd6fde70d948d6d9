/*
 * Handles the filter form of a sales-cost report page and produces the report. ProcessReport
 * copies every form field into page fields, runs runRpt against a read-only database chosen by the
 * end date, then prints or exports the result and moves a progress box through its states. The
 * family, sub-family and sub-sub-family text boxes form a cascade. Choosing one family code
 * enables the next level and stores that level's help-list query and title in Session, and the
 * Apply methods copy them into the help-list controls. BindReport fills the form with wide default
 * ranges.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Web;
using Web.ReportTools;
using DorneTia;
using Web.WebUserControls;

namespace Web.MReports.Transactions
{
    public partial class SalesCostSales : WebUIBasePage
    {
        /// <summary>
        /// The report object that runRpt fills. ProcessReport disposes it and sets it to null after
        /// printing or exporting, so it serves one run per page instance.
        /// </summary>
        private DataDynamics.ActiveReports.ActiveReport rpt = new DataDynamics.ActiveReports.ActiveReport();
        /// <summary>
        /// Provides the print, export and window-script helpers. ProcessReport sets it to null
        /// after output, together with rpt.
        /// </summary>
        private ReportMethods ReportMethod = new ReportMethods();

        /// <summary>
        /// Report name used in the export call, in the report window name and in
        /// ddlSendTo_SelectedIndexChanged's window sizing.
        /// </summary>
        private string report = "SalesCostSales";

        /// <summary>
        /// Each From/To pair holds the raw text of a range filter, copied from its text boxes in
        /// ProcessReport. BindReport's defaults make each range wide, for example family 0 to
        /// 999999.
        /// </summary>
        private string familyFromCode = "";
        private string familyToCode = "";
        private string subFamilyFromCode = "";
        private string subFamilyToCode = "";
        private string subSubFamilyFromCode = "";
        private string subSubFamilyToCode = "";
        private string articleFromCode = "";
        private string articleToCode = "";
        private string warehouseFromCode = "";
        private string warehouseToCode = "";
        private string terminalFromCode = "";
        private string terminalToCode = "";
        private string customerFromCode = "";
        private string customerToCode = "";
        private string userFromCode = "";
        private string userToCode = "";
        private string salesPersonFromCode = "";
        private string salesPersonToCode = "";

        private bool groupedByFamily = true;
        private string currencyCode = "";

        /// <summary>
        /// Starts at PMC but is replaced on every run by the value of ddlTotalsToShow.
        /// </summary>
        private eShowTotalsIn showTotalsIn = eShowTotalsIn.PMC;

        private List<cArticleMovement> listArticleMovements = new List<cArticleMovement>();

        /// <summary>
        /// Control runs in a fixed order: read the filters, run the report inside a try, then print
        /// or export and always release rpt and ReportMethod. The progress box is told step 0 of 2,
        /// then 1 of 2, and is then closed, closed while running a script, or switched to an error
        /// state.
        /// </summary>
        private void ProcessReport()
        {
            string jScript = "";

            ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, 2, 0, Resource.GetString("ReportProgressBoxPreparing"), false, true);

            // An empty or unparsable date falls back to the widest SQL range instead of failing.
            fromDate = WebUIBaseDefinitions.ConvertToDateTime(txtFromDate.Text, System.Data.SqlTypes.SqlDateTime.MinValue.Value).Value;
            // One day is added so the whole entered day lies before toDate; a To date of the 10th
            // gives the 11th at midnight. The fallback is SQL's maximum minus a day because adding
            // a day to the maximum itself would exceed DateTime.MaxValue and throw.
            this.toDate = WebUIBaseDefinitions.ConvertToDateTime(txtToDate.Text, System.Data.SqlTypes.SqlDateTime.MaxValue.Value.AddDays(-1)).Value.AddDays(1);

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

            customerFromCode = txtCustomerFromCode.Text;
            customerToCode = txtCustomerToCode.Text;

            terminalFromCode = txtTerminalFromCode.Text;
            terminalToCode = txtTerminalToCode.Text;

            userFromCode = txtUserFrom.Text;
            userToCode = txtUserTo.Text;

            salesPersonFromCode = txtSalesPersonFromCode.Text;
            salesPersonToCode = txtSalesPersonToCode.Text;

            // Each dropdown value is converted to a byte and cast to its enum. A non-numeric value
            // throws here, outside the try block below.
            currencyToUse = (eCurrencyToUse)Convert.ToByte(this.ddlCurrencyToUse.SelectedValue);
            currencyCode = this.txtCurrencyCode.Text;
            articlesShow = (eArticlesShow)Convert.ToByte(this.ddlArticlesShow.SelectedValue);
            articlesOfTypeMenu = (eArticlesOfTypeMenu)Convert.ToByte(this.ddlArticlesOfTypeMenu.SelectedValue);
            showTotalsIn = (eShowTotalsIn)Convert.ToByte(this.ddlTotalsToShow.SelectedValue);
            calculationType = (eCalculationType)Convert.ToByte(this.ddlCalculationType.SelectedValue);

            groupedByFamily = cbGroupedByFamily.Checked;
            groupedByUnit = cbGroupedByUnit.Checked;

            // Raises a per-page run counter so each export gets its own window name and window ID.
            // The cast requires that ViewState already holds an int under this key.
            this.ViewState["salesCostSalesWindowID"] = (int)this.ViewState["salesCostSalesWindowID"] + 1;

            // The read-only database is chosen by the last included day, which undoes the extra
            // day added to toDate.
            DorneTiaDataContext qDC = GetReadOnlyDatabase(this.toDate.AddDays(-1));

            Exception exception = null;

            // Any failure is caught and kept so the progress box can still advance and the error
            // can be logged and shown below.
            try
            {
                runRpt(qDC);
            }
            catch (Exception ex)
            {
                exception = ex;
            }

            ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, 2, 1, Resource.GetString("ReportProgressBoxPrinting"), false, true);

            if (exception == null)
            {
                Exception exportException;

                // Send-to value 1 means the terminal's report printer. Any other value is cast to
                // eReportSendTo and exported with the chosen document format and zoom.
                if (Convert.ToByte(this.ddlSendTo.SelectedValue) == 1)
                    exportException = ReportMethod.printRpt(rpt, CurrentSession.TerminalConfiguration.PrinterReports);
                else
                {
                    exportException = ReportMethod.exportRpt(CurrentSession.Company, CurrentSession.TerminalConfiguration,
                        CurrentSession.Path, (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue), (eDocumentFormat)Convert.ToByte(ddlDocType.SelectedValue),
                        CurrentSession.TerminalConfiguration.DefaultZoomReports, rpt, report, CurrentSession.TerminalConfiguration.Code,
                        (int)this.ViewState["salesCostSalesWindowID"]);

                    if (exportException == null)
                    {
                        // An open-window script is built only after a successful export. The
                        // window name joins the report name and the counter, for example
                        // ViewReportSalesCostSales3.
                        jScript = cWindow.CleanOpenWindowScript(ReportMethod.GetOpenReportWindowScript(this, "ViewReport" + report + this.ViewState["salesCostSalesWindowID"], "|SalesCostSalesReport",
                            ReportMethod.FullHTTPExportFilename, false));
                    }
                }

                // Runs whether printing or exporting failed or succeeded, so rpt is not used again
                // in this request.
                rpt.Dispose();
                rpt = null;

                ReportMethod = null;

                // The error text shown depends on whether the user was printing or exporting.
                if (exportException != null)
                {
                    LogTools.Add(LogTools.eType.FatalError, exportException.Message, Global.GetFormatedException(exportException, PageRequest));
                    ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Error, -1, -1, Convert.ToByte(this.ddlSendTo.SelectedValue) == 1 ? Resource.GetString("ReportErrorPrinting") : Resource.GetString("ReportErrorRunning"), false, false);
                    return;
                }
            }
            else
            {
                LogTools.Add(LogTools.eType.FatalError, exception.Message, Global.GetFormatedException(exception, PageRequest));
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Error, -1, -1, Resource.GetString("ReportErrorRunning"), false, false);
                return;
            }

            // Only a successful export leaves a script. Printing just closes the box.
            if (!String.IsNullOrEmpty(jScript))
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.ExecuteScriptAndClose, 2, 2, "", false, false, jScript);
            else
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Close, 2, 2, "", false, false, "");
        }

        /// <summary>
        /// Copying From into To makes a single-family range, which is the only case in which
        /// ChangedFamilyFilter enables the sub-family fields.
        /// </summary>
        protected void txtFromFamilyCode_TextChanged(object sender, EventArgs e)
        {
            txtToFamilyCode.Text = txtFromFamilyCode.Text;

            ChangedFamilyFilter();
            this.txtToFamilyCode.Focus();
        }

        protected void txtToFamilyCode_TextChanged(object sender, EventArgs e)
        {
            ChangedFamilyFilter();

            if (this.txtFromSubFamilyCode.Enabled)
                this.txtToFamilyCode.Focus();
        }

        /// <summary>
        /// Finds a family only when From is non-empty and equal to To. The match compares
        /// FamilyCode.ToString() with the text, so "12" matches code 12 but "012" does not. The
        /// sub-family and sub-sub-family texts are always cleared and the sub-sub-family fields
        /// disabled. Sub-family fields are enabled only when a family was found, so the default 0
        /// to 999999 leaves them disabled.
        /// </summary>
        private void ChangedFamilyFilter()
        {
            Family family = null;

            if (txtFromFamilyCode.Text.Length > 0 && this.txtFromFamilyCode.Text == this.txtToFamilyCode.Text)
            {
                var q = from f in CompanyDatabase.Families where f.FamilyCode.ToString() == this.txtFromFamilyCode.Text select f;

                if (q.Any())
                    family = q.First();
            }

            txtFromSubFamilyCode.Enabled = family != null;
            this.wucHelpListFromSubFamilyCode.Visible = family != null;
            txtToSubFamilyCode.Enabled = family != null;
            this.wucHelpListToSubFamilyCode.Visible = family != null;

            txtFromSubFamilyCode.Text = "";
            txtToSubFamilyCode.Text = "";

            txtFromSubSubFamilyCode.Text = "";
            txtToSubSubFamilyCode.Text = "";

            txtFromSubSubFamilyCode.Enabled = false;
            this.wucHelpListFromSubSubFamilyCode.Visible = false;
            this.txtToSubSubFamilyCode.Enabled = false;
            this.wucHelpListToSubSubFamilyCode.Visible = false;

            if (family != null)
            {
                // Stores the help-list queries (FamilyID=<id>) and titles in Session under
                // FamilyReport keys, so ApplySubFamilyFilter can read them back.
                Session["FamilyReport.wucHelpListFromSubFamilyCode.CustomQuery"] = string.Format("FamilyID={0}", family.ID);
                Session["FamilyReport.wucHelpListFromSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString("ReportFamilyFilterFromSubFamilyCodeHelp", family.Designation);
                Session["FamilyReport.wucHelpListToSubFamilyCode.CustomQuery"] = string.Format("FamilyID={0}", family.ID);
                Session["FamilyReport.wucHelpListToSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString("ReportFamilyFilterToSubFamilyCodeHelp", family.Designation);

                ApplySubFamilyFilter();
            }
        }

        /// <summary>
        /// Does nothing until a sub-family query has been stored in Session. Otherwise it copies
        /// the stored query and title into both sub-family help lists and refreshes each one.
        /// </summary>
        private void ApplySubFamilyFilter()
        {
            if (Session["FamilyReport.wucHelpListFromSubFamilyCode.CustomQuery"] == null)
                return;

            this.wucHelpListFromSubFamilyCode.CustomQuery = Session["FamilyReport.wucHelpListFromSubFamilyCode.CustomQuery"].ToString();
            this.wucHelpListFromSubFamilyCode.TitleOrResourceID = Session["FamilyReport.wucHelpListFromSubFamilyCode.TitleOrResourceID"].ToString();
            this.wucHelpListFromSubFamilyCode.Update();

            this.wucHelpListToSubFamilyCode.CustomQuery = Session["FamilyReport.wucHelpListToSubFamilyCode.CustomQuery"].ToString();
            this.wucHelpListToSubFamilyCode.TitleOrResourceID = Session["FamilyReport.wucHelpListToSubFamilyCode.TitleOrResourceID"].ToString();
            this.wucHelpListToSubFamilyCode.Update();
        }

        protected void txtFromSubFamilyCode_TextChanged(object sender, EventArgs e)
        {
            txtToSubFamilyCode.Text = txtFromSubFamilyCode.Text;

            ChangedSubFamilyFilter();
            this.txtToSubFamilyCode.Focus();
        }

        protected void txtToSubFamilyCode_TextChanged(object sender, EventArgs e)
        {
            ChangedSubFamilyFilter();

            if (this.txtFromSubFamilyCode.Enabled)
                this.txtToFamilyCode.Focus();
        }

        /// <summary>
        /// Looks the family up again from the From family text, then finds a sub-family only when
        /// the From and To sub-family texts are equal and non-empty. That sub-family must have the
        /// matching code within that family. Its result enables or disables the sub-sub-family
        /// fields, which it always clears.
        /// </summary>
        private void ChangedSubFamilyFilter()
        {
            Family family = null;
            SubFamily subFamily = null;

            var qFamily = from f in CompanyDatabase.Families where f.FamilyCode.ToString() == this.txtFromFamilyCode.Text select f;

            if (qFamily.Any())
                family = qFamily.First();

            if (family != null && this.txtFromSubFamilyCode.Text.Length > 0 && this.txtFromSubFamilyCode.Text == this.txtToSubFamilyCode.Text)
            {
                var q = from sf in CompanyDatabase.SubFamilies where sf.Code.ToString() == this.txtFromSubFamilyCode.Text &&
                            sf.FamilyID == family.ID select sf;

                if (q.Any())
                    subFamily = q.First();
            }

            this.txtFromSubSubFamilyCode.Enabled = subFamily != null;
            this.wucHelpListFromSubSubFamilyCode.Visible = subFamily != null;
            this.txtToSubSubFamilyCode.Enabled = subFamily != null;
            this.wucHelpListToSubSubFamilyCode.Visible = subFamily != null;

            txtFromSubSubFamilyCode.Text = "";
            txtToSubSubFamilyCode.Text = "";

            if (subFamily != null)
            {
                // The sub-sub-family help lists are limited to SubFamilyID=<id>, and their titles
                // name both the family and the sub-family.
                Session["FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery"] = string.Format("SubFamilyID={0}", subFamily.ID);
                Session["FamilyReport.wucHelpListFromSubSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString("ReportFamilyFilterFromSubSubFamilyCodeHelp",
                    family.Designation, subFamily.Designation);
                Session["FamilyReport.wucHelpListToSubSubFamilyCode.CustomQuery"] = string.Format("SubFamilyID={0}", subFamily.ID);
                Session["FamilyReport.wucHelpListToSubSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString("ReportFamilyFilterToSubSubFamilyCodeHelp",
                    family.Designation, subFamily.Designation);

                ApplySubSubFamilyFilter();
            }
        }

        /// <summary>
        /// Same pattern as ApplySubFamilyFilter, applied to the sub-sub-family help lists. It
        /// returns early when no query is stored.
        /// </summary>
        private void ApplySubSubFamilyFilter()
        {
            if (Session["FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery"] == null)
                return;

            this.wucHelpListFromSubSubFamilyCode.CustomQuery = Session["FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery"].ToString();
            this.wucHelpListFromSubSubFamilyCode.TitleOrResourceID = Session["FamilyReport.wucHelpListFromSubSubFamilyCode.TitleOrResourceID"].ToString();
            this.wucHelpListFromSubSubFamilyCode.Update();

            this.wucHelpListToSubSubFamilyCode.CustomQuery = Session["FamilyReport.wucHelpListToSubSubFamilyCode.CustomQuery"].ToString();
            this.wucHelpListToSubSubFamilyCode.TitleOrResourceID = Session["FamilyReport.wucHelpListToSubSubFamilyCode.TitleOrResourceID"].ToString();
            this.wucHelpListToSubSubFamilyCode.Update();
        }

        /// <summary>
        /// The last level of the cascade. It only mirrors From into To, with no further lookup.
        /// </summary>
        protected void txtFromSubSubFamilyCode_TextChanged(object sender, EventArgs e)
        {
            txtToSubSubFamilyCode.Text = txtFromSubSubFamilyCode.Text;
            this.txtToSubSubFamilyCode.Focus();
        }

        /// <summary>
        /// Resizes the form window to 640 by 580 and adjusts the export row and document-type list
        /// for the chosen destination. Both are passed by ref so the helper can change the page's
        /// own references.
        /// </summary>
        protected void ddlSendTo_SelectedIndexChanged(object sender, EventArgs e)
        {
            ReportMethods.SetReportsFormWindowSize(640, 580, this, PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, report,
                (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue), ref this.exportRow, ref this.ddlDocType, ReportMethod, this.panelFormFields);
        }

        /// <summary>
        /// Sets default filter values only. It does not run the family cascade, so the enabled
        /// state of the sub-level fields is not set here. Runs of Z serve as upper bounds for text
        /// codes such as articles, users and salespeople.
        /// </summary>
        private void BindReport()
        {
            this.txtFromFamilyCode.Text = "0";
            this.txtToFamilyCode.Text = "999999";

            this.txtFromSubFamilyCode.Text = "0";
            this.txtToSubFamilyCode.Text = "999999";

            this.txtFromSubSubFamilyCode.Text = "0";
            this.txtToSubSubFamilyCode.Text = "999999";

            this.txtArticleFromCode.Text = "";
            this.txtArticleToCode.Text = "ZZZZZZZZZZZZZZZZZZZZZ";

            this.txtWarehouseFromCode.Text = "0";
            this.txtWarehouseToCode.Text = "9999";
            this.txtCustomerFromCode.Text = "0";
            this.txtCustomerToCode.Text = "9999999";
            this.txtTerminalFromCode.Text = "0";
            this.txtTerminalToCode.Text = "9999";

            this.txtUserFrom.Text = "";
            this.txtUserTo.Text = "ZZZZZZZZZZ";

            this.txtSalesPersonFromCode.Text = "";
            this.txtSalesPersonToCode.Text = "ZZZ";
        }

        #region CALCULATE PERCENTAGES
        /// <summary>
        /// One row of article-movement data. It holds the article's family hierarchy, base unit,
        /// discounts, quantity and totals for Total, PMC, PCL and PCI. It also holds strong and
        /// weak percentages and cost and profit percentages for each of the PMC, PCI and PCL bases.
        /// </summary>
        private class cArticleMovement
        {
            public int ID, ArticleID;
            public eArticleType ArticleType;
            public string ArticleCode { get; set; }
            public string ArticleDesignation { get; set; }
            public int FamilyCode { get; set; }
            public string FamilyDesignation { get; set; }
            public int? SubFamilyCode { get; set; }
            public string SubFamilyDesignation { get; set; }
            public int? SubSubFamilyCode { get; set; }
            public string SubSubFamilyDesignation { get; set; }
            public string BaseUnitCode { get; set; }
            public string BaseUnitDesignation { get; set; }
            public decimal Discount1 { get; set; }
            public decimal Discount2 { get; set; }
            public double Quantity { get; set; }
            public decimal Total { get; set; }
            public decimal TotalPMC { get; set; }
            public decimal TotalPCL { get; set; }
            public decimal TotalPCI { get; set; }
            public decimal PMCPercentageStrong { get; set; }
            public decimal PMCPercentageWeak { get; set; }
            public decimal PCIPercentageStrong { get; set; }
            public decimal PCIPercentageWeak { get; set; }
            public decimal PCLPercentageStrong { get; set; }
            public decimal PCLPercentageWeak { get; set; }
            public decimal PCICostPercentage { get; set; }
            public decimal PCIProfitPercentage { get; set; }
            public decimal PCLCostPercentage { get; set; }
            public decimal PCLProfitPercentage { get; set; }
            public decimal PMCCostPercentage { get; set; }
            public decimal PMCProfitPercentage { get; set; }
            public int EntityCode { get; set; }
            public string Document { get; set; }
            public string DocumentDate { get; set; }
        }

        /// <summary>
        /// Cast from ddlCalculationType's byte value, so the numbers 0 and 1 must match that
        /// dropdown's values.
        /// </summary>
        private enum eCalculationType
        {
            StrongAndWeekProfit = 0,
            CostAndProfitPercentage = 1
        }

        /// <summary>
        /// Cast from ddlTotalsToShow's byte value, so the values 0 to 2 must match that dropdown's
        /// values. It picks the PCL, PCI or PMC totals.
        /// </summary>
        private enum eShowTotalsIn
        {
            PCL = 0,
            PCI = 1,
            PMC = 2
        }
        #endregion
    }
}
