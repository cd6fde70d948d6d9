/*
 * Builds a promotions report from a filter dialog and sends it to the screen, a printer or a file.
 * Page_Load fills the drop-downs on the first request and sets the from and to dates to the span
 * from 1 January of the current working date's year up to that date. On every request it also
 * resizes the window so the export-format row appears only when File is chosen. The Confirm button
 * passes ProcessReport to Global.CallMethodInANewThread. ProcessReport parses the inputs into the
 * private fields, then runRpt reads those fields to query, lay out and run the report, and
 * ProcessReport outputs the result and reports progress and errors through ProgressBox.
 */
using System;
using System.Data.Linq;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Threading;
using System.Data;
using DataDynamics.ActiveReports;
using DataDynamics.ActiveReports.Document;
using DorneTia;
using Web.ReportTools;
using Web.WebUserControls;
using System.Linq.Dynamic.Core;

//Report Generic: Start
namespace Web.MReports.Files
{
    public partial class Promotion : WebUIBasePage
    {
        /// <summary>
        /// Per-page report state. ProcessReport overwrites the date, type, order and show fields
        /// before runRpt reads them, so the initializers only matter if runRpt were called without
        /// ProcessReport.
        /// </summary>
        private ActiveReport rpt = new ActiveReport();
        private ReportMethods ReportMethod = new ReportMethods();
        private String report= "Promotion";
        private System.DateTime promotionFromDate;
        private System.DateTime promotionToDate;
        private ePromotionType promotionType = ePromotionType.PriceType;
        private eOrderBy orderIndex;
        private eShow showIndex;

        /// <summary>
        /// Set in wucButton_OnCommand before ProcessReport is handed off, so ProcessReport has a
        /// request to pass to Global.GetFormatedException when it logs an exception.
        /// </summary>
        private HttpRequest PageRequest;
        public override string PageOptionID
        {
            get { return "reportFilePromotions"; }
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // The handler is attached in OnInit, before ASP.NET raises postback events, so a
            // Confirm click on a postback reaches wucButton_OnCommand.
            this.wucButtonConfirm.OnButtonClick += new wucButton.ButtonClickEvent(this.wucButton_OnCommand);
            ProgressBox.ProgressMessageBoxJavascriptFunction(this, Resource.GetString("ProgressBoxTitle"), "", "Confirm");
        }
        
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                this.wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                this.wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
                this.wucButtonCancel.OnClick = Window.GetCloseScript();
                this.ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToScreen"), ((byte)eReportSendTo.Screen).ToString()));
                // The printer target is offered only when the application is not running in SaaS
                // mode.
                if (Global.ApplicationWorkingModel != eApplicationWorkingModel.SaaS)
                {
                	this.ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToPrinter"), ((byte)eReportSendTo.Printer).ToString()));
                }
                this.ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToFile"), ((byte)eReportSendTo.File).ToString()));
                this.ddlSendTo.SelectedValue = ((byte)eReportSendTo.Screen).ToString();
                
                this.ddlPromotionType.Items.Add(new ListItem(Resource.GetString("ReportPromotionTypeAll"), ((byte)ePromotionType.All).ToString()));
				this.ddlPromotionType.Items.Add(new ListItem(Resource.GetString("PromotionTypePriceType"), ((byte)ePromotionType.PriceType).ToString()));
                this.ddlPromotionType.Items.Add(new ListItem(Resource.GetString("PromotionTypeDiscountPercentage"), ((byte)ePromotionType.DiscountPercentage).ToString()));
				this.ddlPromotionType.Items.Add(new ListItem(Resource.GetString("PromotionTypeTakeXPayY"), ((byte)ePromotionType.TakeXPayY).ToString()));
				this.ddlPromotionType.Items.Add(new ListItem(Resource.GetString("PromotionTypeDiscountFixedAmount"), ((byte)ePromotionType.DiscountFixedAmount).ToString()));
                
                this.txtPromotionFromDate.Focus();
                // Counter kept in view state. ProcessReport increments it on each Confirm and uses
                // it to tell report windows and exports apart.
                this.ViewState["promotionWindowID"] = 0;

                System.DateTime currentDate = Global.GetCurrentWorkingDateTime(CompanyDatabase.GeneralConfigurations.First(), CurrentSession.TerminalConfiguration, CurrentSession.Company);
                this.txtPromotionFromDate.Text = (new System.DateTime(currentDate.Year, 1, 1)).ToShortDateString();
                this.txtPromotionToDate.Text = currentDate.ToShortDateString();
                // When the company has its own version of this report file, the custom-layout row
                // is shown and preselected, which makes the window 20 pixels taller (259 against
                // 239). The chosen height is kept in view state so the send-to logic below can
                // adjust it.
                if (PathTools.HasCustomVersionOfFile(PathTools.eContentType.ReportsFiles, CurrentSession.Company.Number, this.report))
                {
                    this.ViewState["windowHeight"] = 259;
                    this.customReportRow.Visible = true;
                    this.ddlCustomReport.SelectedIndex = 1;
                    Window.Resize(390, 259, false);
                }
                else
                {
                    this.ViewState["windowHeight"] = 239;
                    this.customReportRow.Visible = false;
                    this.ddlCustomReport.SelectedIndex = 0;
                    Window.Resize(390, 239, false);
                }
                HtmlImage ajaxProgress = (HtmlImage)this.UpdateProgress1.FindControl("AjaxProgress"); 
                if (ajaxProgress != null)
                {
                    ajaxProgress.Src = String.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);
                }
                // The flag records whether the 20 extra pixels for the export row are currently
                // included in windowHeight.
                this.ViewState["windowHeightHasChanged"] = false;
            }
            // Runs on every request, including postbacks. The flag keeps repeated postbacks from
            // adding or removing the 20 pixels more than once. For example, 239 becomes 259 when
            // File is chosen and stays 259 on later postbacks. It drops back to 239 only when
            // another target is chosen.
            if (Convert.ToByte(this.ddlSendTo.SelectedValue) != (byte)eReportSendTo.File)
            {
                if ((bool)this.ViewState["windowHeightHasChanged"])
                {
                    this.ViewState["windowHeight"] = ((int)this.ViewState["windowHeight"] - 20);
                }
                this.exportRow.Visible = false;
                // Hiding the export row also resets the document type to the first entry.
                this.ddlDocType.SelectedIndex = 0;
                Window.Resize(390, (int)this.ViewState["windowHeight"] , false);
                this.ViewState["windowHeightHasChanged"] = false;
            }
            else
            {
                if (!(bool)this.ViewState["windowHeightHasChanged"])
                {
                    this.ViewState["windowHeight"] = ((int)this.ViewState["windowHeight"] + 20);
                }
                this.exportRow.Visible = true;
                Window.Resize(390, (int)this.ViewState["windowHeight"] , false);
                this.ViewState["windowHeightHasChanged"] = true;
            }
            OverrideFormKeyEscape(this.Window.GetCloseScript());
        }

        /// <summary>
        /// Filters, orders and binds promotions from the given database, then fills labels and the
        /// parameter summary and runs the report into rpt. ProcessReport must set
        /// promotionFromDate, promotionToDate, promotionType, orderIndex and showIndex first.
        /// </summary>
        private void runRpt(DorneTiaDataContext reportCompanyDatabase)
        {
            String orderBy = "";
            String orderByDescription = "";
            String promotionTypeDescription = "";
            String showDescription = Resource.GetString("ReportBothShow");
            this.wucMessagePanel1.ClearMessage();

            IQueryable<DorneTia.Promotion> iqPromotion;
			switch (this.promotionType)
			{
				case ePromotionType.All:
					promotionTypeDescription = Resource.GetString("ReportPromotionTypeAll");
					break;
				case ePromotionType.PriceType:
					promotionTypeDescription = Resource.GetString("PromotionTypePriceType");
					break;
                case ePromotionType.DiscountPercentage:
                    promotionTypeDescription = Resource.GetString("PromotionTypeDiscountPercentage");
					break;
				case ePromotionType.TakeXPayY:
					promotionTypeDescription = Resource.GetString("PromotionTypeTakeXPayY");
					break;
                case ePromotionType.DiscountFixedAmount:
                    promotionTypeDescription = Resource.GetString("PromotionTypeDiscountFixedAmount");
					break;
			}
            // orderBy holds a property name as a string, because the ordering below is applied
            // through System.Linq.Dynamic.Core.
            switch (this.orderIndex)
            {
                case eOrderBy.Designation:
                    orderBy = "Designation";
                    orderByDescription = Resource.GetString("PromotionDesignation");
                    break;
                case eOrderBy.Date:
                    orderBy = "DateBegin";
                    orderByDescription = Resource.GetString("PromotionDateBegin");
                    break;
            }

            // Keeps promotions whose date range overlaps the requested one. A promotion is dropped
            // only if it ended before the from date or began on or after the adjusted to date.
            // With from 01/01 and to 31/03 (adjusted to 01/04), a promotion running from 15/12 to
            // 10/01 is kept, while one beginning on 01/04 is dropped. ePromotionType.All skips the
            // type test.
            iqPromotion = (from promotion in reportCompanyDatabase.Promotions where (this.promotionType == ePromotionType.All ? true : promotion.Type == (Byte)this.promotionType) && ! (promotion.DateEnd < this.promotionFromDate || promotion.DateBegin >= this.promotionToDate) select promotion);

            // Any show value other than Active or Inactive leaves the query unfiltered and keeps
            // the "both" description.
            switch (showIndex)
            {
                case eShow.Active:
                    iqPromotion = iqPromotion.Where(ds => ds.IsActive);
                    showDescription = Resource.GetString("ReportActiveShow");
                    break;
                case eShow.Inactive:
                    iqPromotion = iqPromotion.Where(ds => !ds.IsActive);
                    showDescription = Resource.GetString("ReportInActiveShow");
                    break;
            }

            iqPromotion = iqPromotion.OrderBy(orderBy);

            // Loads the custom layout when the custom-report drop-down value is 1, otherwise the
            // standard one.
            ReportMethod.LoadLayout(this.rpt, @PathTools.GetFullReportName(PathTools.eContentType.ReportsFiles, CurrentSession.Company.Number, this.report, (Convert.ToByte(this.ddlCustomReport.SelectedValue) == 1? true: false)));
            this.rpt.Document.Printer.PrinterName = "";
            //fill report
            this.rpt.DataSource = iqPromotion.ToList();
            this.rpt.Restart();

            ResourceTools.SetResource(Resource, rpt);
            // The local currency's article decimals set the value format label below.
            DorneTia.Currency currency = new Web.BusinessFunctions.BFCurrency(reportCompanyDatabase).GetCurrencyInfo(this.generalConfiguration.LocalCurrencyID);
            ReportMethod.SetReportLabelContent(rpt, "lblHeader", CurrentSession.Company.ComercialDesignation);
            ReportMethod.SetReportLabelContent(rpt, "lblDateTime", DateTime.Now.ToString());

            ReportMethod.SetReportTextBoxContent(rpt, "txtPromotionTypePriceType", Resource.GetString("PromotionTypePriceType"), false);
            ReportMethod.SetReportTextBoxContent(rpt, "txtPromotionTypeDiscountPercentage", Resource.GetString("PromotionTypeDiscountPercentage"), false);
            ReportMethod.SetReportTextBoxContent(rpt, "txtPromotionTypeTakeXPayY", Resource.GetString("PromotionTypeTakeXPayY"), false);
            ReportMethod.SetReportTextBoxContent(rpt, "txtPromotionTypeDiscountFixedAmount", Resource.GetString("PromotionTypeDiscountFixedAmount"), false);
            ReportMethod.SetReportLabelContent(rpt, "lblPercentageFormat", Global.GetPercentageStringFormat());
            ReportMethod.SetReportLabelContent(rpt, "lblValueFormat", Global.GetValueStringFormat(currency.ArticleDecimals));

            //parametros dynamicos
            ReportMethod.ClearDynamicQuery();
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromPromotionDate") + " " + this.txtPromotionFromDate.Text + " " + Resource.GetString("ReportToPromotion") + " " + this.txtPromotionToDate.Text);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportPromotionType") + ": " + promotionTypeDescription);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportOrderBy") + " " + orderByDescription);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportShow") + ": " + showDescription);
            if (IsReadOnlyDatabase(reportCompanyDatabase))
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportUsingReadOnlyDatabase"));
            }
            ReportMethod.ApplyDynamicQuery(this.rpt);
            
            // visualizar report
            this.rpt.Run(false); 
               
        }

        /// <summary>
        /// Only "Confirm" is handled. The progress box script is registered on the page before the
        /// work is handed off to ProcessReport.
        /// </summary>
        private void wucButton_OnCommand(String command, String argument)
        {
            switch (command)
            {
                case "Confirm":
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "ProgressBox", String.Format(ProgressBox.GetMessageBoxProgressScript(this, ""), command), true);
                    PageRequest = Page.Request;
                    Global.CallMethodInANewThread(new ThreadStart(ProcessReport));
                    break;
            }
        }

        /// <summary>
        /// Reports progress in two steps (step 0 preparing, step 1 printing, step 2 done), with -1,
        /// -1 marking an error. A date that cannot be parsed stops the run before any database
        /// work.
        /// </summary>
        private void ProcessReport()
        {

            String script = "";

            ProgressBox.SetInfo(Page, ProgressBox.eStates.Running, 2, 0, Resource.GetString("ReportProgressBoxPreparing"), false, true);

            try
            {
                this.promotionFromDate = (String.IsNullOrEmpty(this.txtPromotionFromDate.Text)?System.Data.SqlTypes.SqlDateTime.MinValue.Value: Convert.ToDateTime(this.txtPromotionFromDate.Text));
                // An empty "to" date falls back to the SQL Server maximum, and a typed date gets one
                // day added so the whole last day counts. For example, a "to" of 31/03 becomes 01/04
                // 00:00, and a promotion beginning at 31/03 18:00 still passes the DateBegin >=
                // promotionToDate test. The SqlDateTime bounds keep the parameter inside the range SQL
                // Server's datetime accepts.
                this.promotionToDate = (String.IsNullOrEmpty(this.txtPromotionToDate.Text) ? System.Data.SqlTypes.SqlDateTime.MaxValue.Value : Convert.ToDateTime(this.txtPromotionToDate.Text).AddDays(1));
            }
            catch (FormatException)
            {
                ProgressBox.SetInfo(Page, ProgressBox.eStates.Error, -1, -1, Resource.GetString("ReportErrorRunning"), false, false);
                return;
            }
			// Drop-down values are byte codes of the enums, matching how Page_Load filled the
			// items.
			this.promotionType = (ePromotionType)Convert.ToByte(this.ddlPromotionType.SelectedValue);
            this.orderIndex = (eOrderBy)Convert.ToByte(this.ddlOrder.SelectedValue);
            this.showIndex = (eShow)Convert.ToByte(this.ddlShow.SelectedValue);
            // Incremented before the report runs, so the window name and export in this run both
            // use the new number.
            this.ViewState["promotionWindowID"] = (int)this.ViewState["promotionWindowID"] + 1;
            // Passes the day before the current working date to GetReadOnlyDatabase. runRpt then
            // checks IsReadOnlyDatabase on the context it receives.
            DorneTiaDataContext reportCompanyDatabase = GetReadOnlyDatabase(Global.GetCurrentWorkingDate(this.generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company).AddDays(-1));

            System.Exception runException = null;
            // Exceptions from runRpt are caught and kept, so the progress step still advances and
            // the failure is logged and shown below.
            try
            {
                this.runRpt(reportCompanyDatabase);
            }
            catch (System.Exception e)
            {
                runException = e;
            }

            ProgressBox.SetInfo(Page, ProgressBox.eStates.Running, 2, 1, Resource.GetString("ReportProgressBoxPrinting"), false, true);

            if (runException == null)
            {
                System.Exception printException = null;
                
                // Printer output goes to the terminal's report printer. Screen and File both go
                // through exportRpt, with the send-to value deciding which.
                if (Convert.ToByte(this.ddlSendTo.SelectedValue) == (byte)eReportSendTo.Printer)
                {
                    printException = ReportMethod.printRpt(rpt, CurrentSession.TerminalConfiguration.PrinterReports);
                }
                else
                {
                    printException = ReportMethod.exportRpt(CurrentSession.Company, CurrentSession.TerminalConfiguration, CurrentSession.Path, (eReportSendTo)Convert.ToByte(this.ddlSendTo.SelectedValue), (Web.ReportTools.eDocumentFormat)Convert.ToByte(this.ddlDocType.SelectedValue), CurrentSession.TerminalConfiguration.DefaultZoomReports, rpt, this.report, CurrentSession.TerminalConfiguration.Code, (int)this.ViewState["promotionWindowID"]);
                    if (printException == null)
                    {
                        // An open-window script is built only after a successful export. For
                        // printer output the script stays empty, so the progress box just closes
                        // at the end.
                        script = cWindow.CleanOpenWindowScript(ReportMethod.GetOpenReportWindowScript(this, "ViewReport" + this.report + this.ViewState["promotionWindowID"], "|PromotionReport", ReportMethod.FullHTTPExportFilename, false, null));
                    }
                }
                // After output, the report and the helper are released and set to null, so neither
                // can be used again on this page instance.
                rpt.Dispose();
                rpt = null;
                ReportMethod = null;
                
                if (printException != null)
                {
                    // manage log exception
                    this.LogTools.Add(LogTools.eType.FatalError, printException.Message, Global.GetFormatedException(printException, PageRequest));
                    // The error text depends on the target: a printing error for the printer, a
                    // running error otherwise.
                    ProgressBox.SetInfo(Page, ProgressBox.eStates.Error, -1, -1, (Convert.ToByte(this.ddlSendTo.SelectedValue) == (byte)eReportSendTo.Printer ? Resource.GetString("ReportErrorPrinting") : Resource.GetString("ReportErrorRunning")), false, false);
                    return;
                }
            }
            else
            {
                // manage log exception
                this.LogTools.Add(LogTools.eType.FatalError, runException.Message, Global.GetFormatedException(runException, PageRequest));
                ProgressBox.SetInfo(Page, ProgressBox.eStates.Error, -1, -1, Resource.GetString("ReportErrorRunning"), false, false);
                return;
            }
            // A non-empty script is run by the progress box as it closes, which opens the exported
            // report window. Otherwise the box simply closes.
            if (!String.IsNullOrEmpty(script))
            {
                ProgressBox.SetInfo(Page, ProgressBox.eStates.ExecuteScriptAndClose, 2, 2, "", false, false, script);
            }
            else
            {
                ProgressBox.SetInfo(Page, ProgressBox.eStates.Close, 2, 2, "", false, false, "");
            }

        }

    }
}
//Report Generic: End
