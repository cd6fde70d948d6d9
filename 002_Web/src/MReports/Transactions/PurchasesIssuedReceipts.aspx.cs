/*
 * Builds a web report of supplier receipts in a date range, narrowed by warehouse, terminal,
 * supplier, user and currency, and sends it to the screen, a printer or a file. Page_Load fills
 * defaults on the first load and registers help lists and client scripts on every request.
 * Confirming a valid currency selection runs ProcessReport on a new thread. ProcessReport copies
 * the form values into fields, calls runRpt against a read-only database chosen by the end date,
 * then prints or exports the result and reports progress and errors through the progress box. A
 * run counter in ViewState gives each run its own report window name.
 */
namespace Web.MReports.Transactions
{
  using System;
  using System.Linq;
  using System.Data;
  using System.Web;
  using System.Web.Security;
  using System.Web.UI;
  using System.Web.UI.WebControls;
  using System.Web.UI.WebControls.WebParts;
  using System.Web.UI.HtmlControls;
  using System.Data.SqlTypes;
  using DataDynamics.ActiveReports;
  using DataDynamics.ActiveReports.Document;
  using System.Threading;
  using System.Transactions;
  using DorneTia;
  using Web.BusinessFunctions;
  using Web.WebUserControls;
  using Web.ReportTools;
  public partial class PurchasesIssuedReceipts : WebUIBasePage
  {
    /// <summary>
    /// Created again in each Page_Load, so postbacks, validation and the worker thread all use an
    /// instance made for the current request.
    /// </summary>
    private BFReports bfReports;
    /// <summary>
    /// Filled by runRpt, then printed or exported by ProcessReport, which disposes it and sets the
    /// field to null afterwards.
    /// </summary>
    private DataDynamics.ActiveReports.ActiveReport rpt = new DataDynamics.ActiveReports.ActiveReport();
    private ReportMethods ReportMethod = new ReportMethods();
    /// <summary>
    /// Report name used for the layout file, the custom layout check, the export and the report
    /// window name.
    /// </summary>
    private string report = "PurchasesIssuedReceipts";
    /// <summary>
    /// Set in ProcessReport; toDate holds the day after the chosen end date, so the query uses it
    /// as an exclusive upper bound.
    /// </summary>
    private DateTime fromDate;
    private DateTime toDate;
    /// <summary>
    /// Code ranges copied from the text boxes in ProcessReport; runRpt replaces empty ones with
    /// defaults and adds a filter only when a range differs from them.
    /// </summary>
    private string warehouseFromCode = "";
    private string warehouseToCode = "";
    private string terminalFromCode = "";
    private string terminalToCode = "";
    private string supplierFromCode = "";
    private string supplierToCode = "";
    private string userFromCode = "";
    private string userToCode = "";
    private string currencyCode = "";
    private eDocumentShow documentShow;
    private eCurrencyToUse currencyToUse;
    /// <summary>
    /// Captured on the request thread before ProcessReport starts, so errors logged on the worker
    /// thread can be formatted with the request.
    /// </summary>
    private HttpRequest PageRequest;
    public override string PageOptionID
    {
      get
      {
        return "reportTransactionsPurchasesIssuedReceipts";
      }
    }
    protected override void OnInit(EventArgs e)
    {
      base.OnInit(e);

      this.AddCSS(CurrentSession.Style.jQueryMultiSelect);

      this.AddJS(CurrentSession.Script.JQueryMultiSelect);

      // Hooked in OnInit on every request, so a postback from the confirm button reaches
      // wucButton_OnCommand.
      wucButtonConfirm.OnButtonClick += new Web.WebUserControls.wucButton.ButtonClickEvent(wucButton_OnCommand);
      ProgressBox.ProgressMessageBoxJavascriptFunction(this, Resource.GetString("ProgressBoxTitle"), "", "Confirm");
    }
    protected void Page_Load(Object sender, EventArgs e)
    {

      // Built on postbacks too, because wucButton_OnCommand and ProcessReport use it.
      bfReports = new BFReports(CompanyDatabase, Resource);

      if (!IsPostBack)
      {
        BindReport();

        wucButtonConfirm.InitButton("Confirm", "");
        wucButtonCancel.InitButton("Cancel", "");
        wucButtonCancel.OnClick = Window.GetCloseScript();

        // Without the transaction currencies license option, the currency rows are hidden and the
        // currency lines are left out of the report header.
        if (!CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionCurrencies))
        {
          TRCurrencyCode.Visible = false;
          TRCurrencyToUse.Visible = false;
          TRCurrency.Visible = false;
        }

        ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToScreen"), ((byte)eReportSendTo.Screen).ToString()));

        // Printer output is not offered in the SaaS working model; screen and file always are.
        if (Global.ApplicationWorkingModel != eApplicationWorkingModel.SaaS)
          ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToPrinter"), ((byte)eReportSendTo.Printer).ToString()));

        ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToFile"), ((byte)eReportSendTo.File).ToString()));

        ddlSendTo.SelectedValue = ((byte)eReportSendTo.Screen).ToString();

        txtFromDate.Focus();
        // Run counter starting at 0; ProcessReport adds 1 before each run, so the first window is
        // numbered 1.
        this.ViewState["purchasesIssuedReceiptsWindowID"] = 0;

        DateTime CrTime = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);

        // Default range runs from 1 January of the working date's year to the working date, e.g. a
        // working date of 15 March gives 1 January to 15 March.
        txtFromDate.Text = new DateTime(CrTime.Year, 1, 1).ToShortDateString();

        txtToDate.Text = CrTime.ToShortDateString();

        // A company with its own layout sees the choice with index 1 selected; runRpt loads the
        // custom layout when the selected value is 1.
        if (PathTools.HasCustomVersionOfFile(PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, report))
        {
          customReportRow.Visible = true;
          ddlCustomReport.SelectedIndex = 1;
        }
        else
        {
          customReportRow.Visible = false;
          ddlCustomReport.SelectedIndex = 0;
        }

        var ajaxProgressImg = (System.Web.UI.HtmlControls.HtmlImage)UpdateProgress1.FindControl("AjaxProgress");
        if (ajaxProgressImg != null)
        {
          ajaxProgressImg.Src = string.Format("{0}{1}", CurrentSession.Style.ImagesPath, "ajaxload2.gif");
        }

        // The local currency code is kept in ViewState so later postbacks can refill the currency
        // box without a lookup.
        this.ViewState["CurrencyCode"] = new BFCurrency(this.CompanyDatabase).GetCurrencyInfo(generalConfiguration.LocalCurrencyID).CurrencyCode;
        // Called directly so the window is sized for the default Screen output on first load.
        ddlSendTo_SelectedIndexChanged(null, null);
        bfReports.FillCurrencySelectOptions(ddlCurrencies);
      }

      // Registered on every request, outside the first-load block.
      this.RegisterTextboxHelp(txtWarehouseFromCode, wucWarehouseHelpListFromCode);
      this.RegisterTextboxHelp(txtWarehouseToCode, wucWarehouseHelpListToCode);
      this.RegisterTextboxHelp(txtSupplierFromCode, wucSupplierHelpListFromCode);
      this.RegisterTextboxHelp(txtSupplierToCode, wucSupplierHelpListToCode);
      this.RegisterTextboxHelp(txtUserFrom, wucUserHelpListFrom);
      this.RegisterTextboxHelp(txtUserTo, wucUserHelpListTo);
      this.RegisterTextboxHelp(txtCurrencyCode, wucCurrencyHelpListCode);

      // Only value 1 lets the user type a currency code; any other value locks the box to the
      // local code stored in ViewState.
      if (Convert.ToByte(ddlCurrencyToUse.SelectedValue) == 1)
      {
        txtCurrencyCode.Enabled = true;
        wucCurrencyHelpListCode.Visible = true;
      }
      else
      {
        txtCurrencyCode.Text = this.ViewState["CurrencyCode"].ToString();
        txtCurrencyCode.Enabled = false;
        wucCurrencyHelpListCode.Visible = false;
      }

      OverrideFormKeyEscape(Window.GetCloseScript());

      // Client script for the currency multi-select is registered on every request.
      var currenciesClientScript = bfReports.GetDropdownListClientScript(this.ddlCurrencies);
      ScriptManager.RegisterStartupScript(this, this.GetType(), "currenciesDropdownInitScript", currenciesClientScript, true);
    }

    /// <summary>
    /// wucButton user control event handler
    /// </summary>
    /// <param name="command">Button command</param>
    private void wucButton_OnCommand(string command, string argument)
    {
      // Only the "Confirm" command does anything; other commands are ignored.
      switch (command)
      {
        case "Confirm":
          // When the currency selection fails validation, no progress box is shown and no report
          // runs.
          if (bfReports.SelectionIsValid(this.ddlCurrencies, this.cvCurrencies))
          {
            ScriptManager.RegisterStartupScript(this, this.GetType(), "ProgressBox", string.Format(ProgressBox.GetMessageBoxProgressScript(this), command), true);
            // The request is saved before the thread starts, since ProcessReport logs with it from
            // the other thread.
            this.PageRequest = this.Page.Request;
            Global.CallMethodInANewThread(new ThreadStart(ProcessReport));
          }

          break;

        default:
          break;
      }
    }
    /// <summary>
    /// Reports two steps to the progress box: 0 while preparing, 1 while printing, 2 on completion.
    /// Any failure is logged as a fatal error, the box is set to the error state and the method
    /// returns early.
    /// </summary>
    private void ProcessReport()
    {
      string openReportScript = "";

      ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, 2, 0, Resource.GetString("ReportProgressBoxPreparing"));

      // Each date falls back to a SQL-range limit when the text cannot be converted. The end
      // fallback is the SQL maximum minus one day, so adding a day stays in range. A typed end
      // date of 31 December becomes 1 January at midnight, so receipts at any time on 31 December
      // pass the < toDate test.
      this.fromDate = SqlDateTime.MinValue.Value;
      this.fromDate = WebUIBaseDefinitions.ConvertToDateTime(this.txtFromDate.Text, this.fromDate).Value;
      this.toDate = SqlDateTime.MaxValue.Value.AddDays(-1);
      this.toDate = WebUIBaseDefinitions.ConvertToDateTime(this.txtToDate.Text, this.toDate).Value.AddDays(1);
      this.warehouseFromCode = this.txtWarehouseFromCode.Text;
      this.warehouseToCode = this.txtWarehouseToCode.Text;
      this.supplierFromCode = this.txtSupplierFromCode.Text;
      this.supplierToCode = this.txtSupplierToCode.Text;
      this.terminalFromCode = this.txtTerminalFromCode.Text;
      this.terminalToCode = this.txtTerminalToCode.Text;
      this.userFromCode = this.txtUserFrom.Text;
      this.userToCode = this.txtUserTo.Text;
      this.currencyToUse = (eCurrencyToUse)Convert.ToByte(this.ddlCurrencyToUse.SelectedValue);
      this.currencyCode = this.txtCurrencyCode.Text;

      this.documentShow = (eDocumentShow)Convert.ToByte(ddlDocumentShow.SelectedValue);
      // A new number for each run gives each export its own window name and index.
      this.ViewState["purchasesIssuedReceiptsWindowID"] = (int)this.ViewState["purchasesIssuedReceiptsWindowID"] + 1;

      // toDate minus one day is the chosen end date itself, and it selects which read-only
      // database is used.
      var dataContext = this.GetReadOnlyDatabase(this.toDate.AddDays(-1));
      Exception ex = null;

      // Exceptions from runRpt, such as a non-numeric code range, are kept here so the progress
      // box can show an error.
      try
      {
        this.runRpt(dataContext);
      }
      catch (Exception exc)
      {
        ex = exc;
      }

      ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, 2, 1, Resource.GetString("ReportProgressBoxPrinting"));

      if (ex == null)
      {
        Exception printException = null;

        // Printer output goes straight to the terminal's report printer; screen and file go
        // through the export.
        if (Convert.ToByte(ddlSendTo.SelectedValue) == (byte)eReportSendTo.Printer)
        {
          printException = ReportMethod.printRpt(rpt, CurrentSession.TerminalConfiguration.PrinterReports);
        }
        else
        {
          printException = ReportMethod.exportRpt(CurrentSession.Company,
                                                  CurrentSession.TerminalConfiguration,
                                                  CurrentSession.Path,
                                                  (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue),

                                                  (eDocumentFormat)Convert.ToByte(ddlDocType.SelectedValue),
                                                  CurrentSession.TerminalConfiguration.DefaultZoomReports,
                                                  rpt,
                                                  report,
                                                  CurrentSession.TerminalConfiguration.Code,
                                                  (int)ViewState["purchasesIssuedReceiptsWindowID"]);

          // A window script is built only after a successful export; on the third run its name is
          // "ViewReportPurchasesIssuedReceipts3".
          if (printException == null)
          {
            openReportScript = cWindow.CleanOpenWindowScript(ReportMethod.GetOpenReportWindowScript(this, "ViewReport" + report + ViewState["purchasesIssuedReceiptsWindowID"]?.ToString(), "|PurchasesIssuedReceiptsReport", ReportMethod.FullHTTPExportFilename, false));
          }
        }

        // Released after printing or exporting, whether or not that failed.
        rpt.Dispose();
        rpt = null;
        ReportMethod = null;

        if (printException != null)
        {
          this.LogTools.Add(LogTools.eType.FatalError, printException.Message, Global.GetFormatedException(printException, PageRequest));
          ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Error, -1, -1, Convert.ToByte(ddlSendTo.SelectedValue) == (byte)eReportSendTo.Printer ? Resource.GetString("ReportErrorPrinting") : Resource.GetString("ReportErrorRunning"));
          return;
        }
      }
      else
      {
        this.LogTools.Add(LogTools.eType.FatalError, ex.Message, Global.GetFormatedException(ex, PageRequest));
        ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Error, -1, -1, Resource.GetString("ReportErrorRunning"));
        return;
      }

      // A successful export opens its window as the box closes; printing just closes the box.
      if (!string.IsNullOrEmpty(openReportScript))
        ProgressBox.SetInfo(this.Page, ProgressBox.eStates.ExecuteScriptAndClose, 2, 2, "", false, false, openReportScript);
      else
        ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Close, 2, 2, "");
    }

    /// <summary>
    /// Also called from Page_Load with null arguments.
    /// </summary>
    protected void ddlSendTo_SelectedIndexChanged(object sender, EventArgs e)
    {
      // Set the form size accordingly to the output selected ( wheter export or printing )
      ReportMethods.SetReportsFormWindowSize(580, 320, this, PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, report, (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue), ref exportRow, ref ddlDocType, ReportMethod, panelFormFields);
    }
    /// <summary>
    /// These defaults are the same values runRpt treats as "no filter".
    /// </summary>
    private void BindReport()
    {
      txtWarehouseFromCode.Text = "0";
      txtWarehouseToCode.Text = "9999";
      txtSupplierFromCode.Text = "0";
      txtSupplierToCode.Text = "9999999";
      txtTerminalFromCode.Text = "0";
      txtTerminalToCode.Text = "9999";
      txtUserFrom.Text = "";
      txtUserTo.Text = "ZZZZZZZZZZ";
    }

    /// <summary>
    /// A row of the report: one receipt issued to a supplier.
    /// </summary>
    private class cReceipt
    {
      public int DocumentID { get; set; }
      public string DocumentCode { get; set; }
      public string DocumentNumber { get; set; }
      public DateTime DocumentDate { get; set; }
      public DateTime ValueDate { get; set; }
      public string UserCode { get; set; }
      public short? WarehouseSourceCode { get; set; }
      public int? TerminalCode { get; set; }
      public int EntityCode { get; set; }
      public string EntityName { get; set; }
      public string PaymentConditionCode { get; set; }
      public string ShippingTypeCode { get; set; }
      public string CurrencyCode { get; set; }
      /// <summary>
      /// Used to look up the receipt's own currency when its amounts are converted.
      /// </summary>
      public int DocumentCurrencyID { get; set; }
      /// <summary>
      /// Passed as both triangulation rates when the amounts are converted.
      /// </summary>
      public decimal TriangulationCurrencyPrice { get; set; }
      public decimal TotalWithoutTaxesAfterDiscounts { get; set; }
      public decimal TotalTaxesApplied { get; set; }
      public decimal TotalRetemptionAtSourceWithoutTaxes { get; set; }
      public decimal Total { get; set; }
    }

    /// <summary>
    /// Builds the report: the receipts of suppliers of the chosen dates and ranges that are not deleted, in the chosen currency.
    /// </summary>
    private void runRpt(DorneTia.DorneTiaDataContext reportCompanyDatabase)
    {
      // Empty boxes get the defaults; an empty lower user code is already the default.
      if (string.IsNullOrEmpty(warehouseFromCode)) warehouseFromCode = "0";
      if (string.IsNullOrEmpty(warehouseToCode)) warehouseToCode = "9999";
      if (string.IsNullOrEmpty(supplierFromCode)) supplierFromCode = "0";
      if (string.IsNullOrEmpty(supplierToCode)) supplierToCode = "9999999";
      if (string.IsNullOrEmpty(terminalFromCode)) terminalFromCode = "0";
      if (string.IsNullOrEmpty(terminalToCode)) terminalToCode = "9999";
      if (string.IsNullOrEmpty(userToCode)) userToCode = "ZZZZZZZZZZ";

      BFCalculation bfCalculation = new BFCalculation(reportCompanyDatabase, generalConfiguration);
      BFCurrency bfCurrency = new BFCurrency(reportCompanyDatabase);
      DorneTia.Currency localCurrency = bfCurrency.GetCurrencyInfo(generalConfiguration.LocalCurrencyID);
      // The report currency is the local one or the one whose code was typed.
      DorneTia.Currency reportCurrency = currencyToUse == eCurrencyToUse.Local ? localCurrency : bfCurrency.GetCurrencyFromCode(currencyCode);

      // Base query: non-deleted supplier receipts in the date range, projected into cReceipt with
      // null entity codes as 0 and null payment or shipping codes as "".
      IQueryable<cReceipt> receiptQuery = reportCompanyDatabase.ViewGlobalReportDocumentHeaders
        .Where(vrdh => vrdh.DocumentDate >= fromDate && vrdh.DocumentDate < toDate &&
          vrdh.EntityType == (byte)eEntityType.Supplier && vrdh.InternalType == (byte)eDocumentInternalType.Receipt && vrdh.IsDeleted == false)
        .Select(vrdh => new cReceipt
        {
          DocumentID = vrdh.DocumentHeaderID, DocumentCode = vrdh.DocumentTypeCode, DocumentNumber = vrdh.DocumentNumber, DocumentDate = vrdh.DocumentDate, ValueDate = vrdh.ValueDate,
          UserCode = vrdh.UserCode, WarehouseSourceCode = vrdh.WarehouseSourceCode, TerminalCode = vrdh.TerminalCode, EntityCode = vrdh.EntityCode ?? 0, EntityName = vrdh.EntityName,
          PaymentConditionCode = vrdh.PaymentConditionCode ?? "", ShippingTypeCode = vrdh.ShippingTypeCode ?? "", CurrencyCode = vrdh.CurrencyCode, DocumentCurrencyID = vrdh.DocumentCurrencyID,
          TriangulationCurrencyPrice = vrdh.TriangulationCurrencyPrice, TotalWithoutTaxesAfterDiscounts = vrdh.TotalWithoutTaxesAfterDiscounts, TotalTaxesApplied = vrdh.TotalTaxesApplied,
          TotalRetemptionAtSourceWithoutTaxes = vrdh.TotalRetemptionAtSourceWithoutTaxes, Total = vrdh.Total
        });

      // Range filters are added only when a range differs from its default. With the default
      // range, receipts whose warehouse or terminal code is null are kept, because a comparison
      // with null would drop them.
      if (warehouseFromCode != "0" || warehouseToCode != "9999")
      {
        // Convert.ToInt32 throws on non-numeric text, and ProcessReport reports that as a run
        // error.
        int warehouseFrom = Convert.ToInt32(warehouseFromCode), warehouseTo = Convert.ToInt32(warehouseToCode);
        receiptQuery = receiptQuery.Where(ds => ds.WarehouseSourceCode >= warehouseFrom && ds.WarehouseSourceCode <= warehouseTo);
      }
      if (terminalFromCode != "0" || terminalToCode != "9999")
      {
        int terminalFrom = Convert.ToInt32(terminalFromCode), terminalTo = Convert.ToInt32(terminalToCode);
        receiptQuery = receiptQuery.Where(ds => ds.TerminalCode >= terminalFrom && ds.TerminalCode <= terminalTo);
      }
      if (supplierFromCode != "0" || supplierToCode != "9999999")
      {
        int supplierFrom = Convert.ToInt32(supplierFromCode), supplierTo = Convert.ToInt32(supplierToCode);
        receiptQuery = receiptQuery.Where(ds => ds.EntityCode >= supplierFrom && ds.EntityCode <= supplierTo);
      }
      // User codes are compared as strings, so "ZZZZZZZZZZ" is used as the default upper bound.
      if (userFromCode != "" || userToCode != "ZZZZZZZZZZ")
      {
        receiptQuery = receiptQuery.Where(ds => string.Compare(ds.UserCode, userFromCode) >= 0 && string.Compare(ds.UserCode, userToCode) <= 0);
      }
      // When Item2 is true no currency filter is added; otherwise only receipts whose currency
      // code is in Item1 are kept.
      var selectedCurrencyCodes = bfReports.GetSelectedOptions(ddlCurrencies, false);
      if (!selectedCurrencyCodes.Item2)
      {
        receiptQuery = receiptQuery.Where(ds => selectedCurrencyCodes.Item1.Contains(ds.CurrencyCode));
      }

      // Sorted by date, type code and number, then loaded into memory so the currency conversion
      // runs per row.
      System.Collections.Generic.List<cReceipt> receipts = receiptQuery.OrderBy(ds => ds.DocumentDate).ThenBy(ds => ds.DocumentCode).ThenBy(ds => ds.DocumentNumber).ToList();
      foreach (cReceipt receipt in receipts)
      {
        // Each of the four amounts is converted from the receipt's currency to the report currency
        // with document rounding and purchase prices. CurrencyCode is then overwritten, so every
        // row shows the report currency.
        DorneTia.Currency documentCurrency = bfCurrency.GetCurrencyInfo(receipt.DocumentCurrencyID);
        receipt.TotalWithoutTaxesAfterDiscounts = bfCalculation.ConvertCurrency(documentCurrency, receipt.TotalWithoutTaxesAfterDiscounts, reportCurrency, eCurrencyRoundType.Document, eCurrencyPriceType.Purchase, receipt.TriangulationCurrencyPrice, receipt.TriangulationCurrencyPrice);
        receipt.TotalTaxesApplied = bfCalculation.ConvertCurrency(documentCurrency, receipt.TotalTaxesApplied, reportCurrency, eCurrencyRoundType.Document, eCurrencyPriceType.Purchase, receipt.TriangulationCurrencyPrice, receipt.TriangulationCurrencyPrice);
        receipt.TotalRetemptionAtSourceWithoutTaxes = bfCalculation.ConvertCurrency(documentCurrency, receipt.TotalRetemptionAtSourceWithoutTaxes, reportCurrency, eCurrencyRoundType.Document, eCurrencyPriceType.Purchase, receipt.TriangulationCurrencyPrice, receipt.TriangulationCurrencyPrice);
        receipt.Total = bfCalculation.ConvertCurrency(documentCurrency, receipt.Total, reportCurrency, eCurrencyRoundType.Document, eCurrencyPriceType.Purchase, receipt.TriangulationCurrencyPrice, receipt.TriangulationCurrencyPrice);
        receipt.CurrencyCode = reportCurrency.CurrencyCode;
      }

      // The layout is loaded after the data is ready, and the custom layout is used when the
      // selected value is 1.
      ReportMethod.LoadLayout(rpt, PathTools.GetFullReportName(PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, report, Convert.ToByte(ddlCustomReport.SelectedValue) == 1));
      rpt.Document.Printer.PrinterName = "";
      rpt.DataSource = receipts;
      rpt.Restart();

      // With only the totals, the receipts themselves are not printed.
      rpt.Sections["Detail"].Visible = documentShow == eDocumentShow.Documents;

      ResourceTools.SetResource(Resource, rpt);
      ReportMethod.SetReportLabelContent(rpt, "lblHeader", CurrentSession.Company.ComercialDesignation);
      ReportMethod.SetReportLabelContent(rpt, "lblDateTime", DateTime.Now.ToString());
      // Amounts are formatted with the report currency's document decimals.
      ReportMethod.SetReportLabelContent(rpt, "lblValueFormat", Global.GetValueStringFormat(reportCurrency.DocumentDecimals));

      // The header lines describing the filter are cleared first, so lines from an earlier run are
      // not carried over; they show the ranges after the defaults were filled in.
      ReportMethod.ClearDynamicQuery();
      ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromDate") + " " + txtFromDate.Text + " " + Resource.GetString("ReportToDate") + " " + txtToDate.Text);
      ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromWarehouseCode") + " " + warehouseFromCode + " " + Resource.GetString("ReportToWarehouse") + " " + warehouseToCode);
      ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromSupplier") + " " + supplierFromCode + " " + Resource.GetString("ReportToSupplier") + " " + supplierToCode);
      ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromTerminal") + " " + terminalFromCode + " " + Resource.GetString("ReportToTerminal") + " " + terminalToCode);
      ReportMethod.AddDynamicQuery(Resource.GetString("ReportUserFrom") + " " + userFromCode + " " + Resource.GetString("ReportToUser") + " " + userToCode);
      // Currency lines appear only with the transaction currencies license option, matching the
      // rows hidden in Page_Load.
      if (CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionCurrencies))
      {
        ReportMethod.AddDynamicQuery(Resource.GetString("ReportCurrencies") + ": " + bfReports.GetDropdownListSelectionString(selectedCurrencyCodes.Item1));
        ReportMethod.AddDynamicQuery(Resource.GetString("ReportCurrency") + " : " + ((currencyToUse == eCurrencyToUse.Local) ? Resource.GetString("ReportCurrencyLocal") : reportCurrency.CurrencyCode));
      }
      // Adds a header line when the data came from a read-only database.
      if (IsReadOnlyDatabase(reportCompanyDatabase))
      {
        ReportMethod.AddDynamicQuery(Resource.GetString("ReportUsingReadOnlyDatabase"));
      }
      ReportMethod.ApplyDynamicQuery(rpt);

      rpt.Run(false);
    }
  }
}
