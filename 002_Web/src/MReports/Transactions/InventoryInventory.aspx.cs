/*
 * Builds an inventory count report. The page collects warehouse, article, date, currency and
 * valorization choices. On Confirm a worker thread copies them into the parameter fields, runRpt
 * queries and fills rpt, and ProcessReport prints or exports it and opens a viewer window.
 * Page_Load sets defaults on the first request, and on every request keeps the currency box and
 * the net cost checkbox in line with their dropdowns. runRpt reads only the fields ProcessReport
 * has just set, so it must run after that copy.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using DataDynamics.ActiveReports;
using DataDynamics.ActiveReports.Document;
using Web;
using Web.BusinessFunctions;
using Web.ReportTools;
using Web.WebUserControls;
using DorneTia;

namespace Web.MReports.Transactions
{
  public partial class InventoryInventory : WebUIBasePage
  {
    /// <summary>
    /// runRpt fills this report object, then ProcessReport prints or exports and disposes it, so a
    /// page instance produces at most one report.
    /// </summary>
    DataDynamics.ActiveReports.ActiveReport rpt = new DataDynamics.ActiveReports.ActiveReport();
    ReportMethods ReportMethod = new ReportMethods();
    protected HttpRequest PageRequest;
    /// <summary>
    /// Report name used to find the layout and any custom version of it, to name the export and to
    /// build the viewer window name.
    /// </summary>
    string report = "InventoryInventory";
    #region reportParameters
    /// <summary>
    /// ProcessReport fills these from the form just before runRpt, which filters on them rather
    /// than on the controls. Empty range strings are widened by runRpt to the full range.
    /// </summary>
    string warehouseFromCode = "";
    string warehouseToCode = "";
    string articleFromCode = "";
    string articleToCode = "";
    DateTime inventoryFromDate;
    eCurrencyToUse currencyToUse;
    eArticleTotalIn valorization = eArticleTotalIn.NetCostPrice;
    string currencyCode = "";
    bool valorizationNetCostPrice = false;
    bool valorizationInventoryDate = false;
    bool showZeroStock = true;
    bool groupedByFamily = false;
    #endregion

    public override string PageOptionID
    {
      get
      {
        return "reportTransactionsInventoryInventories";
      }
    }

    /// <summary>
    /// Runs on every request, since each request gets a new page instance. It hooks the Confirm
    /// button to wucButton_OnCommand and registers the progress box script that the button
    /// triggers.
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
      // First-request setup only; control values set here are then carried across postbacks by the
      // page's state.
      if (!IsPostBack)
      {
        BindReport();
        wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
        wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
        wucButtonCancel.OnClick = Window.GetCloseScript();

        ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToScreen"), ((byte)eReportSendTo.Screen).ToString()));

        // The printer choice is offered only outside the SaaS working model; there the list holds
        // just screen and file.
        if (Global.ApplicationWorkingModel != eApplicationWorkingModel.SaaS)
        {
          ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToPrinter"), ((byte)eReportSendTo.Printer).ToString()));
        }

        ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToFile"), ((byte)eReportSendTo.File).ToString()));
        ddlSendTo.SelectedValue = ((byte)eReportSendTo.Screen).ToString();
        txtInventoryFromDate.Focus();
        // Counter raised on each Confirm so each run's export and viewer window get their own
        // name, e.g. the second run opens ViewReportInventoryInventory2.
        this.ViewState["inventoryWindowID"] = 0;
        txtInventoryFromDate.Text = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company).ToShortDateString();

        // Validar se exite uma versão customizada do relatório.
        if (PathTools.HasCustomVersionOfFile(PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, report))
        {
          // When a custom layout exists its row is shown and preselected; runRpt loads the custom
          // layout only when ddlCustomReport's value is 1.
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

        //Irá buscar o código da Moeda Local, para preenchimento do campo.
        ViewState["CurrencyCode"] = new BFCurrency(CompanyDatabase).GetCurrencyInfo(generalConfiguration.LocalCurrencyID).CurrencyCode;

        // Applies the initial Screen choice the same way a user change of ddlSendTo would, sizing
        // the window and setting the export row.
        this.ddlSendTo_SelectedIndexChanged(null, null);
      }
      // Help lists are registered on every request, not only the first.
      this.RegisterTextboxHelp(txtWarehouseFromCode, wucWarehouseHelpListFromCode);
      this.RegisterTextboxHelp(txtWarehouseToCode, wucWarehouseHelpListToCode);
      this.RegisterTextboxHelp(txtArticleFromCode, wucArticleHelpListFromCode);
      this.RegisterTextboxHelp(txtArticleToCode, wucArticleHelpListToCode);
      this.RegisterTextboxHelp(txtCurrencyCode, wucCurrencyHelpListCode);

      // Only the document currency option lets the user type a currency. Any other choice resets
      // the box to the local currency code stored in ViewState on the first request, so
      // ProcessReport then reads the local code.
      if (Convert.ToByte(ddlCurrencyToUse.SelectedValue) == (int)eCurrencyToUse.DocumentCurrency)
      {
        txtCurrencyCode.Enabled = true;
        wucCurrencyHelpListCode.Visible = true;
      }
      else 
      {
        txtCurrencyCode.Text = ViewState["CurrencyCode"].ToString();
        txtCurrencyCode.Enabled = false;
        wucCurrencyHelpListCode.Visible = false;
      }

      // Deve ser possível imprimir o relatório em valor de aquisição líquido para valorização pelo preço de inventário ou em custo médio líquido.
      if (Convert.ToByte(ddlValorization.SelectedValue) == (byte)default(eArticleTotalIn))
      {
        lblValorizationNetCostPrice.Enabled = true;
        cbValorizationNetCostPrice.Enabled = true;
      }
      else
      {
        lblValorizationNetCostPrice.Enabled = false;
        cbValorizationNetCostPrice.Enabled = false;
        // Unchecking here, not only disabling, makes ProcessReport read false, so Value2 stays 0
        // and its column stays hidden.
        cbValorizationNetCostPrice.Checked = false;
      }

      // Fix the Esc key script - AR (Internet Explorer) & Chrome
      OverrideFormKeyEscape(Window.GetCloseScript());
    }

    //CONDIÇÕES PARA CONFIRMAÇÃO
    private void wucButton_OnCommand(string command, string argument)
    {
      // Only the Confirm command acts. The progress script is registered before ProcessReport
      // starts on its own thread, so the progress box shows while the report runs.
      if (command == "Confirm")
      {
        ScriptManager.RegisterStartupScript(this, GetType(), "ProgressBox", string.Format(ProgressBox.GetMessageBoxProgressScript(this, ""), command), true);
        // Kept for the error log, which formats exceptions together with the request details.
        PageRequest = Page.Request;
        Global.CallMethodInANewThread(new ThreadStart(ProcessReport));
      }
    }

    /// <summary>
    /// Runs on the worker thread, reporting progress on a scale of 2: 0 preparing, 1 printing, 2
    /// done. Each failure logs the exception, sets the Error state and returns, so the final close
    /// step is reached only on success.
    /// </summary>
    private void ProcessReport()
    {
      string script = "";
      ProgressBox.SetInfo(Page, ProgressBox.eStates.Running, 2, 0, Resource.GetString("ReportProgressBoxPreparing"), false, true);

        // An empty date falls back to the current working date, passed through its short date text
        // so it converts the same way typed text does.
        inventoryFromDate = Convert.ToDateTime(string.IsNullOrEmpty(txtInventoryFromDate.Text) ? Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company).ToShortDateString() : txtInventoryFromDate.Text);
        warehouseFromCode = txtWarehouseFromCode.Text;
        warehouseToCode = txtWarehouseToCode.Text;
        articleFromCode = txtArticleFromCode.Text;
        articleToCode = txtArticleToCode.Text;
        currencyToUse  = (eCurrencyToUse)Convert.ToByte(ddlCurrencyToUse.SelectedValue);
        currencyCode = txtCurrencyCode.Text;
        valorization = (eArticleTotalIn)Convert.ToByte(ddlValorization.SelectedValue);
        valorizationNetCostPrice = cbValorizationNetCostPrice.Checked;
        valorizationInventoryDate = cbValorizationInventoryDate.Checked;
        showZeroStock = cbShowZeroStock.Checked;
        groupedByFamily = cbGroupedByFamily.Checked;

        // Raised before the run, so a failed run also uses up a window number.
        this.ViewState["inventoryWindowID"] = (int)this.ViewState["inventoryWindowID"] + 1;

        // The data context is chosen for the inventory date; runRpt adds a note to the selection
        // summary when that context is read-only.
        DorneTiaDataContext db=GetReadOnlyDatabase(inventoryFromDate);

      #region run report
      Exception ee = null;
      // Anything runRpt throws, such as a warehouse code that is not a valid short, is caught here
      // and reported as a run error instead of ending the thread.
      try
      {
        runRpt(db);
      }
      catch (Exception e)
      { 
        ee=e;
      }
      #endregion

      #region print or export
      ProgressBox.SetInfo(Page, ProgressBox.eStates.Running, 2, 1, Resource.GetString("ReportProgressBoxPrinting"), false, true);
      if (ee == null)
      {
        Exception e = null;
        // Printing goes to the terminal's report printer. Every other choice, screen or file, is
        // an export that yields a file and a viewer script.
        if (Convert.ToByte(ddlSendTo.SelectedValue) == (byte)eReportSendTo.Printer)
        {
          e = ReportMethod.printRpt(rpt, CurrentSession.TerminalConfiguration.PrinterReports);
        }
        else
        {
          e = ReportMethod.exportRpt(CurrentSession.Company, CurrentSession.TerminalConfiguration, CurrentSession.Path, (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue), (eDocumentFormat)Convert.ToByte(ddlDocType.SelectedValue), CurrentSession.TerminalConfiguration.DefaultZoomReports, rpt, report, CurrentSession.TerminalConfiguration.Code, (int)this.ViewState["inventoryWindowID"]);

          if (e == null)
          {
            // The window name carries the counter, so repeated runs open separate windows.
            script = cWindow.CleanOpenWindowScript(ReportMethod.GetOpenReportWindowScript(this, "ViewReport" + report + this.ViewState["inventoryWindowID"], "|InventoryInventoryReport", ReportMethod.FullHTTPExportFilename, false, null));
          }
        }

        // The report and its helper are released here whatever the outcome of the print or export.
        rpt.Dispose();
        rpt = null;
        ReportMethod = null;
        #endregion

        #region errors? -> produce middle script
        // A failed print and a failed export get different messages; both are logged as fatal.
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
      // Sizes the form window to 650 by 340 and shows or hides the export format row for the
      // chosen destination.
      ReportMethods.SetReportsFormWindowSize(650, 340, this, PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, report, (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue),
                                ref exportRow, ref ddlDocType, ReportMethod, panelFormFields);
    }

    /// <summary>
    /// Lists the counted lines of the inventories made on the chosen date in the chosen warehouse
    /// and article ranges: the quantity before and after the count and the difference, valued at
    /// the chosen cost price in the chosen currency, and runs the report into rpt; the caller
    /// prints or exports it.
    /// </summary>
    private void runRpt(DorneTiaDataContext reportCompanyDatabase)
    {
      // Empty bounds widen to the full range, warehouses 0 to short.MaxValue (32767). A code that
      // is not a number, or is beyond that range, makes Convert.ToInt16 throw, which ProcessReport
      // reports as a run error.
      short warehouseFrom = string.IsNullOrEmpty(warehouseFromCode) ? (short)0 : Convert.ToInt16(warehouseFromCode);
      short warehouseTo = string.IsNullOrEmpty(warehouseToCode) ? short.MaxValue : Convert.ToInt16(warehouseToCode);
      string articleFrom = articleFromCode ?? "";
      // Article codes are compared as strings, with both ends inclusive. An empty upper bound
      // becomes the same fixed string that BindReport puts in the box.
      string articleTo = string.IsNullOrEmpty(articleToCode) ? "ZZZZZZZZZZZZZZZZZZZZZ" : articleToCode;
      // The day window keeps any time on the chosen date: for the 10th, an inventory at the 10th
      // 23:59 is included and one at the 11th 00:00 is not.
      DateTime inventoryDay = inventoryFromDate.Date;
      DateTime inventoryNextDay = inventoryDay.AddDays(1);

      BFCurrency bfCurrency = new BFCurrency(reportCompanyDatabase);
      BFCalculation bfCalculation = new BFCalculation(reportCompanyDatabase, generalConfiguration);
      DorneTia.Currency localCurrency = bfCurrency.GetCurrencyInfo(generalConfiguration.LocalCurrencyID);
      // Values are priced in local currency and converted to this one; the document currency
      // option looks up the typed code.
      DorneTia.Currency reportCurrency = currencyToUse == eCurrencyToUse.DocumentCurrency ? bfCurrency.GetCurrencyFromCode(currencyCode) : localCurrency;
      byte valorizationPrice = (byte)valorization;

      // Each row is one counted line with its warehouse, article, counted unit and the article's
      // stock unit. The inner joins drop any line whose header, warehouse, article or either unit
      // is missing.
      var details = from detail in reportCompanyDatabase.InventoryDetails
                    join header in reportCompanyDatabase.InventoryHeaders on detail.InventoryHeaderID equals header.ID
                    join warehouse in reportCompanyDatabase.Warehouses on header.WarehouseID equals warehouse.ID
                    join article in reportCompanyDatabase.Articles on detail.ArticleID equals article.ID
                    join unit in reportCompanyDatabase.Units on detail.UnitID equals unit.ID
                    join stockUnit in reportCompanyDatabase.Units on article.StockUnitID equals stockUnit.ID
                    where header.InventoryDate >= inventoryDay && header.InventoryDate < inventoryNextDay &&
                          warehouse.WarehouseCode >= warehouseFrom && warehouse.WarehouseCode <= warehouseTo &&
                          string.Compare(article.ArticleCode, articleFrom) >= 0 && string.Compare(article.ArticleCode, articleTo) <= 0
                    select new
                    {
                      detail,
                      warehouse.WarehouseCode,
                      article,
                      unit,
                      StockUnitAbsoluteValue = stockUnit.AbsoluteValue,
                      family = article.Family,
                      subFamily = article.SubFamily,
                      subSubFamily = article.SubSubFamily,
                      batch = detail.ArticleBatch,
                      matrix = detail.ArticleMatrix
                    };

      // Hiding zero stock drops lines whose new counted quantity is 0, whatever the previous
      // quantity was.
      if (!showZeroStock)
      {
        details = details.Where(d => d.detail.NewQuantity != 0);
      }

      // Designations are loaded once into a dictionary so each line's five dimension lookups need
      // no query. The lambda gives "" for a null or unknown ID.
      Dictionary<int, string> dimensionAttributes = reportCompanyDatabase.DimensionAttributes.ToDictionary(da => da.ID, da => da.Designation);
      Func<int?, string> dimensionAttribute = id => id.HasValue && dimensionAttributes.ContainsKey(id.Value) ? dimensionAttributes[id.Value] : "";

      List<cInventoryInventory> listInventory = new List<cInventoryInventory>();
      // ToList runs the main query once; each line then makes its own ArticlePrices query.
      foreach (var line in details.ToList())
      {
        // The article's current prices come from its local currency price row for group "A";
        // without that row every current price is 0.
        ArticlePrice articlePrice = reportCompanyDatabase.ArticlePrices.FirstOrDefault(ap => ap.ArticleID == line.article.ID && ap.CurrencyID == localCurrency.ID && ap.GroupPrice == "A");
        decimal currentNetCostPrice = articlePrice == null ? 0 : articlePrice.NetCostPrice;
        // The valorization value picks the column: 1 is average cost, 2 is gross cost, and
        // anything else is net cost. The same mapping picks the line's own price on the next line.
        decimal currentPrice = articlePrice == null ? 0 : valorizationPrice == 1 ? articlePrice.AverageCostPrice : valorizationPrice == 2 ? articlePrice.GrossCostPrice : articlePrice.NetCostPrice;
        // At the inventory date the line's own cost prices stand, where the count recorded them.
        decimal? inventoryDatePrice = valorizationPrice == 1 ? line.detail.AverageCostPrice : valorizationPrice == 2 ? line.detail.GrossCostPrice : line.detail.NetCostPrice;
        // The line's own price is used only when that option is checked and the line holds a
        // value; otherwise the current article price stands.
        decimal price = valorizationInventoryDate && inventoryDatePrice.HasValue ? inventoryDatePrice.Value : currentPrice;
        // Prices are per stock unit; the counted unit's size turns a quantity into stock units.
        decimal stockUnits = (decimal)(line.detail.UnitAbsoluteValue / line.StockUnitAbsoluteValue);
        // Negative when the count found less than before, e.g. previous 5 and new 3 give -2.
        double difference = line.detail.NewQuantity - line.detail.PreviousQuantity;

        // Worked example: new 3, previous 5, counted unit absolute value 12 over stock unit 1
        // gives 12 stock units per unit. At price 2.50, Value1 is 3 × 12 × 2.50 = 90 and Value3 is
        // -2 × 12 × 2.50 = -60, both converted from local to report currency with document
        // rounding. Value2 always uses the current net cost, never the line's own price.
        listInventory.Add(new cInventoryInventory()
        {
          ArticleCode = line.article.ArticleCode,
          ArticleDesignation = line.article.Designation,
          ArticleType = line.detail.ArticleType,
          WarehouseCode = line.WarehouseCode,
          UnitCode = line.unit.UnitCode,
          UnitConversionFactor = line.unit.ConversionFactor,
          PreviousQuantity = line.detail.PreviousQuantity,
          NewQuantity = line.detail.NewQuantity,
          Difference = difference,
          Value1 = bfCalculation.ConvertCurrency(localCurrency, (decimal)line.detail.NewQuantity * stockUnits * price, reportCurrency, eCurrencyRoundType.Document, eCurrencyPriceType.Purchase),
          Value2 = valorizationNetCostPrice ? bfCalculation.ConvertCurrency(localCurrency, (decimal)line.detail.NewQuantity * stockUnits * currentNetCostPrice, reportCurrency, eCurrencyRoundType.Document, eCurrencyPriceType.Purchase) : 0,
          Value3 = bfCalculation.ConvertCurrency(localCurrency, (decimal)difference * stockUnits * price, reportCurrency, eCurrencyRoundType.Document, eCurrencyPriceType.Purchase),
          DimensionAttribute1 = line.matrix == null ? "" : dimensionAttribute(line.matrix.DimensionAttribute1ID),
          DimensionAttribute2 = line.matrix == null ? "" : dimensionAttribute(line.matrix.DimensionAttribute2ID),
          DimensionAttribute3 = line.matrix == null ? "" : dimensionAttribute(line.matrix.DimensionAttribute3ID),
          DimensionAttribute4 = line.matrix == null ? "" : dimensionAttribute(line.matrix.DimensionAttribute4ID),
          DimensionAttribute5 = line.matrix == null ? "" : dimensionAttribute(line.matrix.DimensionAttribute5ID),
          ArticleBatchDesignation = line.batch == null ? "" : line.batch.Designation,
          FamilyCode = line.family.FamilyCode,
          FamilyDesignation = line.family.Designation,
          SubFamilyCode = line.subFamily == null ? 0 : line.subFamily.Code,
          SubFamilyDesignation = line.subFamily == null ? "" : line.subFamily.Designation,
          SubSubFamilyCode = line.subSubFamily == null ? 0 : line.subSubFamily.Code,
          SubSubFamilyDesignation = line.subSubFamily == null ? "" : line.subSubFamily.Designation
        });
      }

      ReportMethod.LoadLayout(rpt, PathTools.GetFullReportName(PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, report, Convert.ToByte(ddlCustomReport.SelectedValue) == 1));
      rpt.Document.Printer.PrinterName = "";
      // When grouped, rows sort by family, subfamily and sub-subfamily first, so each family's
      // lines sit together under its group header. Otherwise they sort by article, then warehouse.
      rpt.DataSource = groupedByFamily ?
        listInventory.OrderBy(i => i.FamilyCode).ThenBy(i => i.SubFamilyCode).ThenBy(i => i.SubSubFamilyCode).ThenBy(i => i.ArticleCode).ThenBy(i => i.WarehouseCode).ToList() :
        listInventory.OrderBy(i => i.ArticleCode).ThenBy(i => i.WarehouseCode).ToList();
      rpt.Restart();

      // The family groups print only when asked for, and the net cost value column only with its
      // option.
      rpt.Sections["GroupHeaderFamily"].Visible = groupedByFamily;
      rpt.Sections["GroupFooterFamily"].Visible = groupedByFamily;
      rpt.Sections["PageHeader"].Controls["lblValue2"].Visible = valorizationNetCostPrice;
      rpt.Sections["Detail"].Controls["txtValue2"].Visible = valorizationNetCostPrice;

      // Label texts are passed to the layout. lblGroupedByFamily gets "True" or "False", and the
      // format labels carry the quantity decimals setting and the report currency's document
      // decimals.
      ResourceTools.SetResource(Resource, rpt);
      ReportMethod.SetReportLabelContent(rpt, "lblHeader", CurrentSession.Company.ComercialDesignation);
      ReportMethod.SetReportLabelContent(rpt, "lblDateTime", DateTime.Now.ToString());
      ReportMethod.SetReportLabelContent(rpt, "lblGroupedByFamily", groupedByFamily.ToString());
      ReportMethod.SetReportLabelContent(rpt, "lblQuantityFormat", Global.GetQuantityStringFormat(generalConfiguration.QuantityNumberOfDecimals));
      ReportMethod.SetReportLabelContent(rpt, "lblValueFormat", Global.GetValueStringFormat(reportCurrency.DocumentDecimals));
      ReportMethod.SetReportLabelContent(rpt, "lblCurrencyCode", reportCurrency.CurrencyCode);

      // Rebuilds the printed selection summary. It shows the codes as typed, so an empty bound
      // appears blank rather than as the widened value the filter used.
      ReportMethod.ClearDynamicQuery();
      ReportMethod.AddDynamicQuery(Resource.GetString("ReportInventoryFromDate") + " " + inventoryDay.ToShortDateString());
      ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromWarehouseCode") + " " + warehouseFromCode + " " + Resource.GetString("ReportToWarehouse") + " " + warehouseToCode);
      ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromArticle") + " " + articleFromCode + " " + Resource.GetString("ReportToArticle") + " " + articleToCode);
      ReportMethod.AddDynamicQuery(Resource.GetString("ReportCurrency") + " : " + reportCurrency.CurrencyCode);
      ReportMethod.AddDynamicQuery(Resource.GetString("ReportInventoryValorization") + ": " + ddlValorization.SelectedItem.Text);
      if (valorizationNetCostPrice)
      {
        ReportMethod.AddDynamicQuery(Resource.GetString("ReportInventoryValorizationNetCostPrice"));
      }
      if (valorizationInventoryDate)
      {
        ReportMethod.AddDynamicQuery(Resource.GetString("ReportInventoryValorizationInventoryDate"));
      }
      ReportMethod.AddDynamicQuery(Resource.GetString("ReportShowZeroBalance") + " : " + (showZeroStock ? Resource.GetString("ReportYes") : Resource.GetString("ReportNo")));
      ReportMethod.AddDynamicQuery(Resource.GetString("ReportGroupedByFamily") + " : " + (groupedByFamily ? Resource.GetString("ReportYes") : Resource.GetString("ReportNo")));
      if (IsReadOnlyDatabase(reportCompanyDatabase))
      {
        ReportMethod.AddDynamicQuery(Resource.GetString("ReportUsingReadOnlyDatabase"));
      }
      ReportMethod.ApplyDynamicQuery(rpt);

      // Runs the report into rpt; ProcessReport then prints or exports it.
      rpt.Run(false);
    }

    /// <summary>
    /// Fills the range boxes on the first request: all articles up to the fixed upper string, and
    /// warehouses 0 to 9999. runRpt's own fallbacks apply only when a box is left empty.
    /// </summary>
    private void BindReport()
    {
      txtArticleFromCode.Text = "";
      txtArticleToCode.Text = "ZZZZZZZZZZZZZZZZZZZZZ";
      txtWarehouseFromCode.Text = "0";
      txtWarehouseToCode.Text = "9999";
    }

    #region internal classes
    /// <summary>
    /// One report row, built in runRpt from a counted line and bound as the report's data source.
    /// </summary>
    private class cInventoryInventory
    {
      public string ArticleCode { get; set; }

      public string ArticleDesignation { get; set; }

      public byte ArticleType { get; set; }

      public int WarehouseCode { get; set; }

      public string UnitCode { get; set; }

      public double UnitConversionFactor { get; set; }

      public double PreviousQuantity { get; set; }

      public double NewQuantity { get; set; }

      public double Difference { get; set; }

      /// <summary>
      /// Value of the new quantity at the chosen price, in the report currency.
      /// </summary>
      public decimal Value1 { get; set; }

      /// <summary>
      /// Value of the new quantity at the current net cost price; 0 unless that option is checked.
      /// </summary>
      public decimal Value2 { get; set; }

      /// <summary>
      /// Value of the difference at the chosen price; negative when stock fell.
      /// </summary>
      public decimal Value3 { get; set; }

      public string DimensionAttribute1 { get; set; }

      public string DimensionAttribute2 { get; set; }

      public string DimensionAttribute3 { get; set; }

      public string DimensionAttribute4 { get; set; }

      public string DimensionAttribute5 { get; set; }

      public string ArticleBatchDesignation { get; set; }

      public int FamilyCode { get; set; }

      public string FamilyDesignation { get; set; }

      public int SubFamilyCode { get; set; }

      public string SubFamilyDesignation { get; set; }

      public int SubSubFamilyCode { get; set; }

      public string SubSubFamilyDesignation { get; set; }
    }
    #endregion
  }
}
