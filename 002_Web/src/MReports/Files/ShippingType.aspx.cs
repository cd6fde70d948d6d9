/*
 * Shows a dialog that collects a shipping type code range, an ordering, an active/inactive filter
 * and a destination, then builds a shipping type report from these choices. Page_Load fills the
 * send-to list on first load and resizes the window, keeping its height in ViewState. A Confirm
 * click starts ProcessReport on a new thread. ProcessReport copies the control values into the
 * private fields, calls runRpt against a read-only database, then prints or exports the result and
 * reports progress and errors through ProgressBox. runRpt relies on those fields being set before
 * it is called.
 */
using System;
using System.Linq;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data.Linq;

using Web.ReportTools;
using Web.WebUserControls;
using System.Linq.Dynamic.Core;

namespace Web.MReports.Files {
  public partial class ShippingType : WebUIBasePage {
    public override string PageOptionID {
      get {
        return "reportFileShippingTypes";
      }
    }

    #region Report Atributtes

    #region "Constants"

    /// <summary>
    /// Shared report instance: runRpt binds and runs it, then ProcessReport prints or exports it
    /// and, on success, disposes it and sets it to null.
    /// </summary>
    private DataDynamics.ActiveReports.ActiveReport rpt = new DataDynamics.ActiveReports.ActiveReport();
    private ReportMethods ReportMethod = new ReportMethods();
    /// <summary>
    /// Report name used to look up the layout and custom version, to build the "ShippingTypeCode"
    /// sort column, and to name the export window.
    /// </summary>
    private String report = "ShippingType";

    #endregion

    #region "Private Variables"

    /// <summary>
    /// These four fields are filled from the controls by ProcessReport just before runRpt reads
    /// them.
    /// </summary>
    private String shippingTypeFromCode = "";
    private String shippingTypeToCode = "";
    private eOrderBy orderIndex;
    private eShow showIndex;

    #endregion

    #endregion

    protected void Page_Load(object sender, EventArgs e) {

      if (!IsPostBack) {
        this.BindReport();

        this.wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
        this.wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
        this.wucButtonCancel.OnClick = Window.GetCloseScript();

        // Each item value is the byte value of eReportSendTo, so later code can read it back with
        // Convert.ToByte and cast it to the enum.
        ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToScreen"), ((byte)eReportSendTo.Screen).ToString()));

        // Not in SaaS
        if (Global.ApplicationWorkingModel != eApplicationWorkingModel.SaaS) {
          ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToPrinter"), ((byte)eReportSendTo.Printer).ToString()));
        }

        ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToFile"), ((byte)eReportSendTo.File).ToString()));
        ddlSendTo.SelectedValue = ((byte)eReportSendTo.Screen).ToString();

        txtShippingTypeFromCode.Focus();

        // Counter that ProcessReport increments on each Confirm, so each exported report opens in
        // a differently named window.
        this.ViewState["shippingTypeWindowID"] = 0;

        // Custom Layout Update
        if (PathTools.HasCustomVersionOfFile(PathTools.eContentType.ReportsFiles, CurrentSession.Company.Number, report)) {
          this.ViewState["windowHeight"] = 237;
          this.customReportRow.Visible = true;
          this.ddlCustomReport.SelectedIndex = 1;
          Window.Resize(315, 237, false);
        } else {
          this.ViewState["windowHeight"] = 217;
          this.customReportRow.Visible = false;
          this.ddlCustomReport.SelectedIndex = 0;
          Window.Resize(315, 217, false);
        }

        HtmlImage ajaxProgress = (HtmlImage)UpdateProgress1.FindControl("AjaxProgress");
        if (ajaxProgress != null) {
          ajaxProgress.Src = string.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);
        }
        // Records whether the 20 extra pixels for the export row are currently included in
        // windowHeight.
        this.ViewState["windowHeightHasChanged"] = false;
      }

      // Help lists are registered on every request, postbacks included, not only on the first
      // load.
      RegisterTextboxHelp(txtShippingTypeFromCode, this.wucShippingTypeHelpListFromCode);
      RegisterTextboxHelp(txtShippingTypeToCode, this.wucShippingTypeHelpListToCode);

      // Change window size for the export row
      if (Convert.ToByte(ddlSendTo.SelectedValue) != (byte)eReportSendTo.File) {
        // Example: base 217; choosing File raises the height to 237 and sets the flag; switching
        // back subtracts 20 to return to 217. The flag stops repeated postbacks with the same
        // choice from adding or removing 20 twice.
        if ((bool)this.ViewState["windowHeightHasChanged"]) { this.ViewState["windowHeight"] = (int)this.ViewState["windowHeight"] - 20; }
        this.exportRow.Visible = false;
        this.ddlDocType.SelectedIndex = 0;
        Window.Resize(315, (int)this.ViewState["windowHeight"], false);
        this.ViewState["windowHeightHasChanged"] = false;
      } else {
        if (!(bool)this.ViewState["windowHeightHasChanged"]) { this.ViewState["windowHeight"] = (int)this.ViewState["windowHeight"] + 20; }
        this.exportRow.Visible = true;
        Window.Resize(315, (int)this.ViewState["windowHeight"], false);
        this.ViewState["windowHeightHasChanged"] = true;
      }

      OverrideFormKeyEscape(Window.GetCloseScript());
    }

    private void runRpt(DorneTia.DorneTiaDataContext reportCompanyDatabase) {
      // Order By
      String orderBy = "";
      String orderTitle = "";
      String show = Resource.GetString("ReportShowBoth");

      // Messages Clear
      wucMessagePanel1.ClearMessage();

      // Not assinged ShippingTypeToCode
      if (String.IsNullOrEmpty(shippingTypeToCode)) { shippingTypeToCode = "ZZZ"; }

      // orderBy holds a column name that System.Linq.Dynamic.Core's string OrderBy parses; Code
      // resolves to "ShippingTypeCode".
      switch (orderIndex) {
        case eOrderBy.Code:
          orderBy = report + "Code";
          orderTitle = Resource.GetString("ShippingTypeCode");
          break;
        case eOrderBy.Designation:
          orderBy = "Designation";
          orderTitle = Resource.GetString("ShippingTypeDesignation");
          break;
      }

      //
      // Query
      //
      IQueryable<DorneTia.ShippingType> shippingTypes = from shippingtype in reportCompanyDatabase.ShippingTypes select shippingtype;

      //Filter
      if (shippingTypeFromCode != "" || shippingTypeToCode != "ZZZ") { shippingTypes = shippingTypes.Where(ds => String.Compare(ds.ShippingTypeCode, shippingTypeFromCode) >= 0 && String.Compare(ds.ShippingTypeCode, shippingTypeToCode) <= 0); }

      // Show
      switch (showIndex) {
        // With the show-both option no IsActive filter is added, and the label keeps its
        // ReportShowBoth default.
        case eShow.Active:
          shippingTypes = shippingTypes.Where(ds => ds.IsActive == true);
          show = Resource.GetString("ReportShowActive");
          break;
        case eShow.Inactive:
          shippingTypes = shippingTypes.Where(ds => ds.IsActive == false);
          show = Resource.GetString("ReportShowInActive");
          break;
      }

      // Order
      shippingTypes = shippingTypes.OrderBy(orderBy);

      // Uses the custom layout file only when the custom report list value is 1.
      ReportMethod.LoadLayout(rpt, PathTools.GetFullReportName(PathTools.eContentType.ReportsFiles, CurrentSession.Company.Number, report, Convert.ToByte(ddlCustomReport.SelectedValue) == 1));
      rpt.Document.Printer.PrinterName = "";
      // ToList runs the query here, so the report binds to an in-memory list. With the default
      // range from "" to "ZZZ", the code filter was skipped and every shipping type matching the
      // show filter is included.
      rpt.DataSource = shippingTypes.ToList<DorneTia.ShippingType>();
      rpt.Restart();

      ResourceTools.SetResource(Resource, rpt);

      // The local currency's document decimals set the value format label.
      DorneTia.Currency localCurrencyInfo = new BusinessFunctions.BFCurrency(reportCompanyDatabase).GetCurrencyInfo(generalConfiguration.LocalCurrencyID);

      // Report Labels
      ReportMethod.SetReportLabelContent(rpt, "lblHeader", CurrentSession.Company.ComercialDesignation);
      ReportMethod.SetReportLabelContent(rpt, "lblDateTime", DateTime.Now.ToString());
      ReportMethod.SetReportLabelContent(rpt, "lblValueFormat", Global.GetValueStringFormat(localCurrencyInfo.DocumentDecimals));

      // Hide the handling cost column when handling costs are not used
      if (!generalConfiguration.UseHandlingShipCosts) {
        ReportMethod.SetControlVisibility(rpt, "lblHandlingShippingValue", false);
        ReportMethod.SetControlVisibility(rpt, "txtHandlingShippingValue", false);
      }

      // Dynamic Querys
      ReportMethod.ClearDynamicQuery();
      // When the To field was left empty, these criteria lines show the "ZZZ" that runRpt
      // substituted.
      ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromShippingTypeCode") + " " + shippingTypeFromCode + " " + Resource.GetString("ReportToShippingType") + " " + shippingTypeToCode);
      ReportMethod.AddDynamicQuery(Resource.GetString("ReportOrderBy") + " " + orderTitle);
      ReportMethod.AddDynamicQuery(Resource.GetString("ReportShow") + ": " + show);
      // Adds a note when the data came from a read-only database.
      if (IsReadOnlyDatabase(reportCompanyDatabase)) { ReportMethod.AddDynamicQuery(Resource.GetString("ReportUsingReadOnlyDatabase")); }
      ReportMethod.ApplyDynamicQuery(rpt, "lblDynamicQuery");

      // Generates the pages before ProcessReport prints or exports them.
      rpt.Run(false);
    }

    /// <summary>
    /// The Confirm handler is attached on every request so that a postback click reaches
    /// wucButton_OnCommand.
    /// </summary>
    protected override void OnInit(EventArgs e) {
      base.OnInit(e);

      // Events
      wucButtonConfirm.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);

      // ProgressBox
      ProgressBox.ProgressMessageBoxJavascriptFunction(this, Resource.GetString("ProgressBoxTitle"), "", "Confirm");
    }

    /// <summary>
    /// Only the "Confirm" command is handled. The progress box is shown first, then the work
    /// continues on another thread.
    /// </summary>
    private void wucButton_OnCommand(string command, string argument) {

      if (command == "Confirm") {

        // Show progressbox
        ScriptManager.RegisterStartupScript(this, this.GetType(), "ProgressBox", String.Format(ProgressBox.GetMessageBoxProgressScript(this, ""), command), true);

        // The request is captured before the thread starts so that exception logging in
        // ProcessReport can include it.
        PageRequest = Page.Request;
        Global.CallMethodInANewThread(ProcessReport);
      }
    }

    private System.Web.HttpRequest PageRequest;

    /// <summary>
    /// Moves the progress bar through steps 0 (preparing), 1 (printing) and 2 (done), or switches
    /// it to an error state and returns early.
    /// </summary>
    private void ProcessReport() {
      const short progressBarId = 2;
      string scriptFromServer = "";

      ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, progressBarId, 0, Resource.GetString("ReportProgressBoxPreparing"), false, true);

      shippingTypeFromCode = txtShippingTypeFromCode.Text;
      shippingTypeToCode = txtShippingTypeToCode.Text;
      orderIndex = (eOrderBy)System.Convert.ToByte(ddlOrder.SelectedValue);
      showIndex = (eShow)Convert.ToByte(ddlShow.SelectedValue);

      // Window ID
      this.ViewState["shippingTypeWindowID"] = (int)this.ViewState["shippingTypeWindowID"] + 1;

      // Run Report
      DorneTia.DorneTiaDataContext reportCompanyDB = GetReadOnlyDatabase(Global.GetCurrentWorkingDate(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company).AddDays(-1));

      // Exceptions from runRpt are caught and reported through the progress box and the log
      // instead of escaping the background thread.
      Exception exceptionReporting = null;
      try {
        this.runRpt(reportCompanyDB);
      } catch (Exception ex) {
        exceptionReporting = ex;
      }

      // Print or Export Report
      ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, progressBarId, 1, Resource.GetString("ReportProgressBoxPrinting"), false, true);
      if (exceptionReporting == null) {
        Exception printException = null;
        // The printer destination prints directly. Screen and File both go through exportRpt with
        // the chosen document format and window ID.
        if (Convert.ToByte(ddlSendTo.SelectedValue) == (byte)eReportSendTo.Printer) {
          printException = ReportMethod.printRpt(rpt, CurrentSession.TerminalConfiguration.PrinterReports);
        } else {
          printException = ReportMethod.exportRpt(CurrentSession.Company, CurrentSession.TerminalConfiguration, CurrentSession.Path, (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue), (eDocumentFormat)Convert.ToByte(ddlDocType.SelectedValue), CurrentSession.TerminalConfiguration.DefaultZoomReports, rpt, report, CurrentSession.TerminalConfiguration.Code, (int)this.ViewState["shippingTypeWindowID"]);
          if (printException == null) {
            // A script that opens the report window is produced only when the export succeeded.
            // The window name ends with the current window ID.
            scriptFromServer = cWindow.CleanOpenWindowScript(ReportMethod.GetOpenReportWindowScript(this, "ViewReport" + report + this.ViewState["shippingTypeWindowID"], "|ShippingTypeReport", ReportMethod.FullHTTPExportFilename));
          }
        }

        // Dispose
        rpt.Dispose();
        // The report and helper are released after output, whether or not printing or export
        // failed.
        rpt = null;
        ReportMethod = null;

        // Progressbox error
        if (printException != null) {
          //Log exception
          this.LogTools.Add(LogTools.eType.FatalError, printException.Message, Global.GetFormatedException(printException, PageRequest));
          // The error text names printing only when the destination was the printer; otherwise it
          // reports a running error.
          ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Error, -1, -1, Convert.ToByte(ddlSendTo.SelectedValue) == (byte)eReportSendTo.Printer ? Resource.GetString("ReportErrorPrinting") : Resource.GetString("ReportErrorRunning"), false, false);
          return;
        }
      } else {
        //Log exception
        this.LogTools.Add(LogTools.eType.FatalError, exceptionReporting.Message, Global.GetFormatedException(exceptionReporting, PageRequest));
        ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Error, -1, -1, Resource.GetString("ReportErrorRunning"), false, false);
        return;
      }

      // Script from Server
      if (!string.IsNullOrEmpty(scriptFromServer)) {
        // If an export window must open, the progress box runs the script and then closes;
        // otherwise it simply closes.
        ProgressBox.SetInfo(this.Page, ProgressBox.eStates.ExecuteScriptAndClose, progressBarId, 2, "", false, false, scriptFromServer);
      } else {
        ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Close, progressBarId, 2, "", false, false, "");
      }

    }

    /// <summary>
    /// Defaults to an empty From code and "ZZZ" as the To code, which are the same values runRpt
    /// treats as an unbounded range.
    /// </summary>
    private void BindReport() {
      txtShippingTypeFromCode.Text = "";
      txtShippingTypeToCode.Text = "ZZZ";
    }
  }
}
