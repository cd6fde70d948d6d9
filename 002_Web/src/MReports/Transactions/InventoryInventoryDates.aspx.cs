/*
 * Lists the inventories taken in a date range, narrowed by warehouse and optionally by user, with
 * each one's warehouse, user, state and number of lines. The page sets defaults on the first
 * request. On Confirm a worker thread copies the form into the parameter fields, runRpt queries
 * and fills rpt, and ProcessReport prints or exports it and opens a viewer window. Progress moves
 * through two steps, and any failure is logged and shown as an error instead.
 */
using System;
using System.Threading;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using DataDynamics.ActiveReports;
using DataDynamics.ActiveReports.Document;
using Web;
using Web.ReportTools;
using Web.WebUserControls;
using DorneTia;
using System.Linq;

namespace Web.MReports.Transactions
{
  public partial class InventoryInventoryDates : WebUIBasePage
  {
    /// <summary>
    /// runRpt fills this report and ProcessReport disposes it, so each page instance runs at most
    /// one report.
    /// </summary>
    DataDynamics.ActiveReports.ActiveReport rpt = new DataDynamics.ActiveReports.ActiveReport();
    ReportMethods ReportMethod = new ReportMethods();
    protected HttpRequest PageRequest;
    string report = "InventoryInventoryDates";
    #region reportParameters
    string warehouseFromCode = "";
    string warehouseToCode = "";
    /// <summary>
    /// Inclusive start of the date range.
    /// </summary>
    DateTime inventoryFromDate;
    /// <summary>
    /// Exclusive end of the date range: ProcessReport stores the day after the chosen end date.
    /// </summary>
    DateTime inventoryToDate;
    string userFrom = "";
    string userTo = "";
    #endregion

    public override string PageOptionID
    {
      get
      {
        return "reportTransactionsInventoryInventoryDates";
      }
    }

    /// <summary>
    /// Runs on every request: hooks Confirm to wucButton_OnCommand and registers the progress box
    /// script.
    /// </summary>
    protected override void OnInit(EventArgs e)
    {
      base.OnInit(e);
      wucButtonConfirm.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);
      ProgressBox.ProgressMessageBoxJavascriptFunction(this, Resource.GetString("ProgressBoxTitle"),"","Confirm");
    }

    //BASE
    protected void Page_Load(object sender, EventArgs e)
    {
      if (!IsPostBack)
      {
        BindReport();
        wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
        wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
        wucButtonCancel.OnClick = Window.GetCloseScript();

        ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToScreen"), ((byte)eReportSendTo.Screen).ToString()));

        // The printer choice is offered only outside the SaaS working model.
        if (Global.ApplicationWorkingModel != eApplicationWorkingModel.SaaS)
        {
          ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToPrinter"), ((byte)eReportSendTo.Printer).ToString()));
        }

        ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToFile"), ((byte)eReportSendTo.File).ToString()));
        ddlSendTo.SelectedValue = ((byte)eReportSendTo.Screen).ToString();
        txtInventoryDatesFromDate.Focus();
        // Counter raised on each Confirm so every run's export and viewer window get their own
        // name.
        this.ViewState["inventoryDatesWindowID"] = 0;
        DateTime currentWorkDate = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);
        // Defaults to the year so far: 1 January of the working date's year through the working
        // date itself.
        txtInventoryDatesFromDate.Text = new DateTime(currentWorkDate.Year, 1, 1).ToShortDateString();
        txtInventoryDatesToDate.Text = currentWorkDate.ToShortDateString();

        // Validar se exite uma versão customizada do relatório.
        if (PathTools.HasCustomVersionOfFile(PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, report))
        {
          // When a custom layout exists its row is shown and preselected; runRpt loads it when the
          // value is 1.
          customReportRow.Visible = true;
          ddlCustomReport.SelectedIndex = 1;
        }
        else
        {
          customReportRow.Visible = false;
          ddlCustomReport.SelectedIndex = 0;
        }
        HtmlImage image = (HtmlImage)UpdateProgress1.FindControl("AjaxProgress");
        if (image != null)
        {
          image.Src = string.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);
        }
        // Applies the initial Screen choice the same way a change of ddlSendTo would, sizing the
        // window and the export row.
        this.ddlSendTo_SelectedIndexChanged(null, null);
      }
      this.RegisterTextboxHelp(txtWarehouseFromCode, wucWarehouseHelpListFromCode);
      this.RegisterTextboxHelp(txtWarehouseToCode, wucWarehouseHelpListToCode);
      this.RegisterTextboxHelp(txtUserFrom, wucUserHelpListFrom);
      this.RegisterTextboxHelp(txtUserTo, wucUserHelpListTo);

      // Fix the Esc key script - AR (Internet Explorer) & Chrome
      OverrideFormKeyEscape(Window.GetCloseScript());
    }

    //CONDIÇÕES PARA CONFIRMAÇÃO
    private void wucButton_OnCommand(string command, string argument)
    {
      // Only Confirm acts. PageRequest is kept for the worker thread's error log.
      if (command == "Confirm")
      {
        ScriptManager.RegisterStartupScript(this, GetType(), "ProgressBox", string.Format(ProgressBox.GetMessageBoxProgressScript(this, ""), command), true);
        PageRequest = Page.Request;
        Global.CallMethodInANewThread(new ThreadStart(ProcessReport));
      }
    }

    /// <summary>
    /// A line of the report: one inventory of the chosen period.
    /// </summary>
    private class cInventoryDate
    {
      public int InventoryID { get; set; }
      public DateTime InventoryDate { get; set; }
      public DateTime ValueDate { get; set; }
      public short WarehouseCode { get; set; }
      public string WarehouseDesignation { get; set; }
      public string UserCode { get; set; }
      public string UserName { get; set; }
      public bool IsClosed { get; set; }
      public bool CreatedAutomatically { get; set; }
      public int NumberOfArticles { get; set; }
    }

    /// <summary>
    /// Lists the inventories of the chosen dates, warehouses and users and runs the report into
    /// rpt; the caller sends it to the printer or exports it.
    /// </summary>
    private void runRpt(DorneTiaDataContext reportCompanyDatabase)
    {
      // Empty warehouse bounds widen to 0 and short.MaxValue. An empty upper user bound becomes
      // the same string BindReport puts in the box.
      short warehouseFrom = string.IsNullOrEmpty(warehouseFromCode) ? (short)0 : Convert.ToInt16(warehouseFromCode);
      short warehouseTo = string.IsNullOrEmpty(warehouseToCode) ? short.MaxValue : Convert.ToInt16(warehouseToCode);
      string userFromCode = userFrom ?? "";
      string userToCode = string.IsNullOrEmpty(userTo) ? "ZZZZZZZZZZ" : userTo;

      // Each header in the date and warehouse range becomes one row. A header with no user account
      // gets "" for its user code and name, and NumberOfArticles counts its detail lines.
      var inventories = reportCompanyDatabase.InventoryHeaders
        .Where(ih => ih.InventoryDate >= inventoryFromDate && ih.InventoryDate < inventoryToDate &&
          ih.Warehouse.WarehouseCode >= warehouseFrom && ih.Warehouse.WarehouseCode <= warehouseTo)
        .Select(ih => new cInventoryDate()
        {
          InventoryID = ih.ID,
          InventoryDate = ih.InventoryDate,
          ValueDate = ih.ValueDate,
          WarehouseCode = ih.Warehouse.WarehouseCode,
          WarehouseDesignation = ih.Warehouse.Designation,
          UserCode = ih.UserAccount == null ? "" : ih.UserAccount.UserLogin,
          UserName = ih.UserAccount == null ? "" : ih.UserAccount.UserName,
          IsClosed = ih.IsClosed,
          CreatedAutomatically = ih.CreatedAutomatically,
          NumberOfArticles = ih.InventoryDetails.Count()
        });

      // The user filter applies only when a bound differs from its default. This matters because
      // "" sorts before any non-empty from code: with from "A", an inventory with no user is
      // dropped, while the default range keeps it.
      if (userFromCode != "" || userToCode != "ZZZZZZZZZZ")
      {
        inventories = inventories.Where(i => string.Compare(i.UserCode, userFromCode) >= 0 && string.Compare(i.UserCode, userToCode) <= 0);
      }

      ReportMethod.LoadLayout(rpt, PathTools.GetFullReportName(PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, report, Convert.ToByte(ddlCustomReport.SelectedValue) == 1));
      rpt.Document.Printer.PrinterName = "";
      // Sorted by date, then warehouse; ToList runs the query here.
      rpt.DataSource = inventories.OrderBy(i => i.InventoryDate).ThenBy(i => i.WarehouseCode).ToList();
      rpt.Restart();

      ResourceTools.SetResource(Resource, rpt);
      ReportMethod.SetReportLabelContent(rpt, "lblHeader", CurrentSession.Company.ComercialDesignation);
      ReportMethod.SetReportLabelContent(rpt, "lblDateTime", DateTime.Now.ToString());

      ReportMethod.ClearDynamicQuery();
      // The summary echoes the date boxes as typed, not the shifted end date the filter used.
      ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromDate") + " " + txtInventoryDatesFromDate.Text + " " + Resource.GetString("ReportToDate") + " " + txtInventoryDatesToDate.Text);
      ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromWarehouseCode") + " " + warehouseFromCode + " " + Resource.GetString("ReportToWarehouse") + " " + warehouseToCode);
      ReportMethod.AddDynamicQuery(Resource.GetString("ReportUserFrom") + " " + userFromCode + " " + Resource.GetString("ReportToUser") + " " + userToCode);
      if (IsReadOnlyDatabase(reportCompanyDatabase))
      {
        ReportMethod.AddDynamicQuery(Resource.GetString("ReportUsingReadOnlyDatabase"));
      }
      ReportMethod.ApplyDynamicQuery(rpt);

      // Runs the report into rpt; ProcessReport then prints or exports it.
      rpt.Run(false);
    }

    /// <summary>
    /// Worker-thread flow: copies the form, runs the report, then prints or exports. Each failure
    /// logs the exception, shows an error and returns, so the final close step is reached only on
    /// success.
    /// </summary>
    private void ProcessReport()
    {
      string script = "";
      ProgressBox.SetInfo(Page, ProgressBox.eStates.Running, 2, 0, Resource.GetString("ReportProgressBoxPreparing"), false, true);

        // An empty start falls back to the lowest SqlDateTime value, keeping the bound within SQL
        // Server's datetime range.
        inventoryFromDate = !string.IsNullOrEmpty(txtInventoryDatesFromDate.Text) ? Convert.ToDateTime(txtInventoryDatesFromDate.Text) : System.Data.SqlTypes.SqlDateTime.MinValue.Value;
        // One day is added so the whole end date counts: an end of 31 December keeps inventories
        // before 1 January 00:00. An empty end uses the highest SqlDateTime value.
        inventoryToDate = !string.IsNullOrEmpty(txtInventoryDatesToDate.Text) ? Convert.ToDateTime(txtInventoryDatesToDate.Text).AddDays(1) : System.Data.SqlTypes.SqlDateTime.MaxValue.Value;
        warehouseFromCode = txtWarehouseFromCode.Text;
        warehouseToCode = txtWarehouseToCode.Text;
        userFrom = txtUserFrom.Text;
        userTo = txtUserTo.Text;

        this.ViewState["inventoryDatesWindowID"] = (int)this.ViewState["inventoryDatesWindowID"] + 1;

        // Subtracting the day again passes the last included date when the data context is chosen.
        DorneTiaDataContext db = GetReadOnlyDatabase(inventoryToDate.AddDays(-1));


      #region run report
      Exception ee = null;
      // Anything runRpt throws, such as a warehouse code that is not a valid short, is caught here
      // and reported as a run error.
      try
      {
        runRpt(db);
      }
      catch (Exception e)
      {
        ee = e;
      }
      #endregion

      #region print or export
      ProgressBox.SetInfo(Page, ProgressBox.eStates.Running, 2, 1, Resource.GetString("ReportProgressBoxPrinting"), false, true);
      if (ee == null)
      {
        Exception e = null;
        // Printing goes to the terminal's report printer; screen and file are exports that produce
        // a viewer script.
        if (Convert.ToByte(ddlSendTo.SelectedValue) == (byte)eReportSendTo.Printer)
        {
          e = ReportMethod.printRpt(rpt, CurrentSession.TerminalConfiguration.PrinterReports);
        }
        else
        {
          e = ReportMethod.exportRpt(CurrentSession.Company, CurrentSession.TerminalConfiguration, CurrentSession.Path, (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue), (eDocumentFormat)Convert.ToByte(ddlDocType.SelectedValue), CurrentSession.TerminalConfiguration.DefaultZoomReports, rpt, report, CurrentSession.TerminalConfiguration.Code, (int)this.ViewState["inventoryDatesWindowID"]);

          if (e == null)
          {
            script = cWindow.CleanOpenWindowScript(ReportMethod.GetOpenReportWindowScript(this, "ViewReport" + report + this.ViewState["inventoryDatesWindowID"], "|InventoryInventoryDatesReport", ReportMethod.FullHTTPExportFilename, false, null));
          }
        }

        // Released whatever the outcome, before the error check.
        rpt.Dispose();
        rpt = null;
        ReportMethod = null;
        #endregion

        #region errors? -> produce middle script
        if (e != null)
        {
          LogTools.Add(LogTools.eType.FatalError, e.Message, Global.GetFormatedException(e, PageRequest));
          ProgressBox.SetInfo(Page, ProgressBox.eStates.Error, -1, -1, Convert.ToByte(ddlSendTo.SelectedValue) == (byte)eReportSendTo.Printer ? Resource.GetString("ReportErrorPrinting") : Resource.GetString("ReportErrorRunning"), false, false);
          return;
        }
        #endregion
      }
      else
      {
        LogTools.Add(LogTools.eType.FatalError, ee.Message, Global.GetFormatedException(ee, PageRequest));
        ProgressBox.SetInfo(Page, ProgressBox.eStates.Error, -1, -1, Resource.GetString("ReportErrorRunning"), false, false);
        return;
      }

      // Only a successful export leaves a script, so a successful print just closes the progress
      // box.
      if (!string.IsNullOrEmpty(script))
      {
        ProgressBox.SetInfo(Page, ProgressBox.eStates.ExecuteScriptAndClose, 2, 2, "", false, false, script);
      }
      else
      {
        ProgressBox.SetInfo(Page, ProgressBox.eStates.Close, 2, 2, "", false, false, "");
      }
    }

    // SELEÇÃO DO FORMATO DE SAÍDA DO RELATÓRIO
    protected void ddlSendTo_SelectedIndexChanged(object sender, EventArgs e)
    {
      // Sizes the form window to 390 by 220 and shows or hides the export format row.
      ReportMethods.SetReportsFormWindowSize(390, 220, this, PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, report, (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue),
                                ref exportRow, ref ddlDocType, ReportMethod, panelFormFields);
    }

    /// <summary>
    /// First-request defaults: warehouses 0 to 9999 and the full user range, which leaves runRpt's
    /// user filter off.
    /// </summary>
    private void BindReport()
    {
      txtWarehouseFromCode.Text = "0";
      txtWarehouseToCode.Text = "9999";
      txtUserFrom.Text = "";
      txtUserTo.Text = "ZZZZZZZZZZ";
    }
  }
}
