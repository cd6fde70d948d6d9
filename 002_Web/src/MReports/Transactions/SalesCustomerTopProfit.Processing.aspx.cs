/*
 * Builds a report from the page's filter fields and either prints or exports it, reporting each
 * stage through a progress box. Confirming the form checks three dropdown selections, registers
 * the progress box script and starts ProcessReport on a new thread. ProcessReport copies every
 * filter control into page fields, picks a read-only database for the period and runs the report
 * through runRpt. AddArticleValuesFromComponent and AddArticleValues fill the shared
 * listArticleMovements collection, walking composition articles recursively and adding or
 * subtracting a cost amount and a net total per entity code.
 */
using System;
using System.Data.SqlTypes;
using System.Linq;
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

namespace Web.MReports.Transactions
{
  public partial class SalesCustomerTopProfit : WebUIBasePage
  {
    /// <summary>
    /// Copies the starting family code into the ending one so a single family is selected by
    /// default, then runs ChangedFamilyFilter and moves focus to the ending field.
    /// </summary>
    protected void txtFromFamilyCode_TextChanged(object sender, EventArgs e)
    {
      txtToFamilyCode.Text = txtFromFamilyCode.Text;
      ChangedFamilyFilter();
      txtToFamilyCode.Focus();
    }

    /// <summary>
    /// Focus moves on to the starting sub-family field only when that field is enabled.
    /// </summary>
    protected void txtToFamilyCode_TextChanged(object sender, EventArgs e)
    {
      ChangedFamilyFilter();
      if (txtFromSubFamilyCode.Enabled)
      {
        txtFromSubFamilyCode.Focus();
      }
    }
    private void wucButton_OnCommand(string command, string argument)
    {
      if (command == "Confirm")
      {
        // All three checks must pass; if any selection is invalid, no progress box is shown and no
        // thread is started.
        if (bfReports.SelectionIsValid(ddlDocumentType, cvDocumentTypes) && bfReports.SelectionIsValid(ddlCurrencies, cvCurrencies) && bfReports.SelectionIsValid(ddlShippingTypes, cvShippingTypes))
        {
          // Both {0} placeholders are filled with the command name, so for Confirm the progress
          // box receives this.btnConfirm.Command('Confirm');.
          ScriptManager.RegisterStartupScript(this, GetType(), "ProgressBox", String.Format(ProgressBox.GetMessageBoxProgressScript(this, "this.btn{0}.Command('{0}');"), command), true);

          // The request is kept in a field because ProcessReport runs on another thread and later
          // passes it to Global.GetFormatedException when logging.
          PageRequest = Page.Request;

          Global.CallMethodInANewThread(new System.Threading.ThreadStart(ProcessReport));
        }
      }
    }

    private void ProcessReport()
    {
      string finalHTTPReport = "";

      ProgressBox.SetInfo(Page, ProgressBox.eStates.Running, 2, 0, Resource.GetString("ReportProgressBoxPreparing"), false, true);

      // The second argument is the fallback date, so an empty starting date opens the range at the
      // SQL Server minimum.
      fromDate = WebUIBaseDefinitions.ConvertToDateTime(txtFromDate.Text, SqlDateTime.MinValue.Value).Value;
      // toDate becomes an exclusive bound one day after the entered date, so day D becomes D+1 at
      // midnight and all of D is included. The fallback is the SQL maximum minus one day, so
      // adding the day back stays within range.
      toDate = WebUIBaseDefinitions.ConvertToDateTime(txtToDate.Text, SqlDateTime.MaxValue.Value.AddDays(-1)).Value.AddDays(1);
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
      // Each dropdown value must be a numeric string that fits in a byte; it is cast straight to
      // its enum.
      currencyToUse = (eCurrencyToUse)Convert.ToByte(ddlCurrencyToUse.SelectedValue);
      currencyCode = txtCurrencyCode.Text;
      articlesShow = (eArticlesShow)Convert.ToByte(ddlArticlesShow.SelectedValue);
      articlesOfTypeMenu = (eArticlesOfTypeMenu)Convert.ToByte(ddlArticlesOfTypeMenu.SelectedValue);
      // The counter goes up on every run and is used in the export call and the window name, so
      // each run opens its own window. It must already hold an int before the first run.
      ViewState["SalesCustomerTopProfitWindowID"] = (int)ViewState["SalesCustomerTopProfitWindowID"] + 1;

      // The database is chosen by the last included day, which is toDate minus the day added
      // above.
      DorneTia.DorneTiaDataContext reportCompanyDatabase = GetReadOnlyDatabase(toDate.AddDays(-1));

      Exception exception = null;

      // Errors from building the report are kept, not rethrown, so they can be logged and shown in
      // the progress box.
      try
      {
        runRpt(reportCompanyDatabase);
      }
      catch (Exception exc)
      {
        exception = exc;
      }

      ProgressBox.SetInfo(Page, ProgressBox.eStates.Running, 2, 1, Resource.GetString("ReportProgressBoxPrinting"), false, true);

      if (exception == null)
      {
        Exception subException = null;

        // Printer output goes to the terminal's report printer; every other send-to value goes to
        // exportRpt with the chosen format and zoom.
        if (Convert.ToByte(ddlSendTo.SelectedValue) == (byte)eReportSendTo.Printer)//printer
        {
          subException = ReportMethod.printRpt(rpt, CurrentSession.TerminalConfiguration.PrinterReports);
        }
        else
        {
          subException = ReportMethod.exportRpt(CurrentSession.Company, CurrentSession.TerminalConfiguration, CurrentSession.Path, (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue), (eDocumentFormat)Convert.ToByte(ddlDocType.SelectedValue), CurrentSession.TerminalConfiguration.DefaultZoomReports, rpt, report, CurrentSession.TerminalConfiguration.Code, (int)ViewState["SalesCustomerTopProfitWindowID"]);

          if (subException == null)
          {
            // Only a successful export produces a script, which opens the exported file in a
            // window named after the report and the run counter.
            finalHTTPReport = cWindow.CleanOpenWindowScript(ReportMethod.GetOpenReportWindowScript(this, "ViewReport" + report + ViewState["SalesCustomerTopProfitWindowID"], "|SalesCustomerTopProfitReport", ReportMethod.FullHTTPExportFilename));
          }
        }

        // The report and ReportMethod are released before the error check, so they are freed
        // whether printing or exporting succeeded or failed.
        rpt.Dispose();
        rpt = null;
        ReportMethod = null;

        if (subException != null)
        {
          LogTools.Add(LogTools.eType.FatalError, subException.Message, Global.GetFormatedException(subException, PageRequest));
          // The message depends on the target: a printing error for the printer, a running error
          // for every export.
          ProgressBox.SetInfo(Page, ProgressBox.eStates.Error, -1, -1, Convert.ToByte(ddlSendTo.SelectedValue) == (byte)eReportSendTo.Printer ? Resource.GetString("ReportErrorPrinting") : Resource.GetString("ReportErrorRunning"), false, false);
          return;
        }
      }
      else
      {
        LogTools.Add(LogTools.eType.FatalError, exception.Message, Global.GetFormatedException(exception, PageRequest));
        ProgressBox.SetInfo(Page, ProgressBox.eStates.Error, -1, -1, Resource.GetString("ReportErrorRunning"), false, false);
        return;
      }

      // Printing leaves the script empty, so the box just closes; a successful export runs its
      // window script and then closes.
      if (!String.IsNullOrEmpty(finalHTTPReport))
      {
        ProgressBox.SetInfo(Page, ProgressBox.eStates.ExecuteScriptAndClose, 2, 2, "", false, false, finalHTTPReport);
      }
      else
      {
        ProgressBox.SetInfo(Page, ProgressBox.eStates.Close, 2, 2, "", false, false, "");
      }
    }

    #region methods

    /// <summary>
    /// Expands a composition line into the detail rows whose parent is recordComposition. It
    /// recurses for nested compositions, so every non-composition component reaches
    /// AddArticleValues with a null matrix id.
    /// </summary>
    void AddArticleValuesFromComponent(DorneTia.DorneTiaDataContext reportCompanyDatabase, cArticleMovement recordComposition, string ReportOperationType, int EntityCode, string EntityName, int CurrencyID, DorneTia.Currency chosenCurrency)
    {
      // A component's quantity is its own quantity times the parent's total quantity times the
      // unit factor: 2 per parent, 3 parents and factor 1 give 6. Null sub-family codes become 0,
      // so they fall inside the default range.
      var dsc_query = (from vrcm in reportCompanyDatabase.ViewReportDocumentDetailCompositions
                       where vrcm.ParentDocumentDetailCompositionID == recordComposition.ID
                       select new cArticleMovement
                       {
                         ID = vrcm.ID,
                         ArticleID = vrcm.ArticleID,
                         ArticleDesignation = vrcm.ArticleDesignation,
                         ArticleCode = vrcm.ArticleCode,
                         ArticleType = (eArticleType)vrcm.ArticleType,
                         FamilyCode = vrcm.FamilyCode,
                         FamilyDesignation = vrcm.FamilyDesignation,
                         SubFamilyCode = (vrcm.SubFamilyCode == null) ? (int?)0 : vrcm.SubFamilyCode,
                         SubFamilyDesignation = (vrcm.SubFamilyDesignation == null) ? "" : vrcm.SubFamilyDesignation,
                         SubSubFamilyCode = (vrcm.SubSubFamilyCode == null) ? (int?)0 : vrcm.SubSubFamilyCode,
                         SubSubFamilyDesignation = (vrcm.SubSubFamilyDesignation == null) ? "" : vrcm.SubSubFamilyDesignation,
                         Quantity = (double)(vrcm.Quantity * vrcm.ParentTotalQuantity * vrcm.UnitAbsoluteValue),
                         TotalLiq = (decimal)((decimal)vrcm.TotalWithoutTaxes * (decimal)vrcm.ParentTotalQuantity)
                       });

      // A range filter is added only when its bounds differ from the full default range.
      // Composition rows always pass, so their children still reach the recursive call.
      if (articleFromCode != "" || articleToCode != "ZZZZZZZZZZZZZZZZZZZZZ")
      {
        dsc_query = dsc_query.Where(dsc => (dsc.ArticleType == eArticleType.Composition) || (string.Compare(dsc.ArticleCode, articleFromCode) >= 0 && string.Compare(dsc.ArticleCode, articleToCode) <= 0));
      }

      if (familyFromCode != "0" || familyToCode != "999999")
      {
        // Family codes are compared as integers, so the bounds must be numeric text; "0" to
        // "999999" is the untouched range.
        dsc_query = dsc_query.Where(dsc => (dsc.ArticleType == eArticleType.Composition) || (dsc.FamilyCode >= Convert.ToInt32(familyFromCode) && dsc.FamilyCode <= Convert.ToInt32(familyToCode)));
      }

      if (subFamilyFromCode != "0" || subFamilyToCode != "999999")
      {
        dsc_query = dsc_query.Where(dsc => (dsc.ArticleType == eArticleType.Composition) || (dsc.SubFamilyCode >= Convert.ToInt32(subFamilyFromCode) && dsc.SubFamilyCode <= Convert.ToInt32(subFamilyToCode)));
      }

      if (subSubFamilyFromCode != "0" || subSubFamilyToCode != "999999")
      {
        dsc_query = dsc_query.Where(dsc => (dsc.ArticleType == eArticleType.Composition) || (dsc.SubSubFamilyCode >= Convert.ToInt32(subSubFamilyFromCode) && dsc.SubSubFamilyCode <= Convert.ToInt32(subSubFamilyToCode)));
      }

      // Compositions are expanded again; every other component is accumulated under the same
      // entity and sign.
      foreach (cArticleMovement composition in dsc_query)
      {
        if (composition.ArticleType == eArticleType.Composition)
        {
          AddArticleValuesFromComponent(reportCompanyDatabase, composition, ReportOperationType, EntityCode, EntityName, CurrencyID, chosenCurrency);
        }
        else
        {
          AddArticleValues(reportCompanyDatabase, composition, ReportOperationType, EntityCode, EntityName, CurrencyID, null, chosenCurrency);
        }
      }
    }


    /// <summary>
    /// Adds or subtracts one component's cost and net total on the accumulated row for EntityCode,
    /// creating that row when none exists yet.
    /// </summary>
    void AddArticleValues(DorneTia.DorneTiaDataContext reportCompanyDatabase, cArticleMovement documentDetailComponent, string ReportOperationType, int EntityCode, string EntityName, int currencyID, int? articleMatrixID, DorneTia.Currency chosenCurrency)
    {
      cArticleMovement articleMovement = null;
      bool NovoRegisto = false;

      // Price group "A" applies unless a matrix id is given and a matrix row with that id exists.
      string priceGroup = "A";
      if (articleMatrixID != null)
      {
        var reportArticleMatrixQuery = from am in reportCompanyDatabase.ArticleMatrixes where am.ID == articleMatrixID select new { am.PriceGroup };
        if (reportArticleMatrixQuery.Any())
        {
          priceGroup = reportArticleMatrixQuery.First().PriceGroup;
        }
      }


      // If the article has no price record for this currency and group, the line adds nothing and
      // no row is created.
      DorneTia.ArticlePrice tempArticlePrice = bfArticle.GetArticlePriceInfo(documentDetailComponent.ArticleID, currencyID, priceGroup);

      if (tempArticlePrice != null)
      {
        // Rows are keyed by EntityCode alone, so every article for one entity adds to a single
        // row. That row's article and family fields come from the article that created it.
        var query_06 = from tsba in listArticleMovements where tsba.EntityCode == EntityCode select tsba;
        if (query_06.Any())
        {
          articleMovement = query_06.First();
        }
        else
        {
          NovoRegisto = true;
          articleMovement = new cArticleMovement { ArticleCode = documentDetailComponent.ArticleCode, ArticleDesignation = documentDetailComponent.ArticleDesignation, FamilyCode = documentDetailComponent.FamilyCode, FamilyDesignation = documentDetailComponent.FamilyDesignation, SubFamilyCode = documentDetailComponent.SubFamilyCode, SubFamilyDesignation = documentDetailComponent.SubFamilyDesignation, SubSubFamilyCode = documentDetailComponent.SubSubFamilyCode, SubSubFamilyDesignation = documentDetailComponent.SubSubFamilyDesignation, EntityCode = EntityCode, EntityName = EntityName };
        }

        DorneTia.Currency tempCurrency = bfCurrency.GetCurrencyInfo(tempArticlePrice.CurrencyID);

        // The net, gross and average costs are each converted from the price's own currency into
        // the chosen currency.
        decimal netCostPrice = bfCalculation.ConvertCurrency(tempCurrency, tempArticlePrice.NetCostPrice, chosenCurrency, eCurrencyRoundType.Article, eCurrencyPriceType.Sale);

        decimal grossCostPrice = bfCalculation.ConvertCurrency(tempCurrency, tempArticlePrice.GrossCostPrice, chosenCurrency, eCurrencyRoundType.Article, eCurrencyPriceType.Sale);

        decimal averageCostPrice = bfCalculation.ConvertCurrency(tempCurrency, tempArticlePrice.AverageCostPrice, chosenCurrency, eCurrencyRoundType.Article, eCurrencyPriceType.Sale);


        // "+" adds to the row and "-" subtracts from it; any other value changes nothing, but a
        // new row is still added below with zero amounts.
        if (ReportOperationType == "+")
        {
          if (ddlPricesToShow.SelectedValue == "0")
          {
            // The price and the quantity are rounded separately with banker's rounding before they
            // are multiplied. With 2 price decimals and 0 quantity decimals, 1.234 × 2.5 becomes
            // 1.23 × 2 = 2.46.
            articleMovement.ArticlePrice += (decimal)(Math.Round(netCostPrice, pricesDecimals) * (Math.Round((decimal)documentDetailComponent.Quantity, quantityDecimals)));
          }
          else if (ddlPricesToShow.SelectedValue == "1")
          {
            articleMovement.ArticlePrice += (decimal)(Math.Round(grossCostPrice, pricesDecimals) * (Math.Round((decimal)documentDetailComponent.Quantity, quantityDecimals)));
          }
          else if (ddlPricesToShow.SelectedValue == "2")
          {
            articleMovement.ArticlePrice += (decimal)(Math.Round(averageCostPrice, pricesDecimals) * (Math.Round((decimal)documentDetailComponent.Quantity, quantityDecimals)));
          }
          // TotalLiq is added even when ddlPricesToShow is not "0", "1" or "2"; in that case only
          // the cost amount stays unchanged.
          articleMovement.TotalLiq += (decimal)documentDetailComponent.TotalLiq;
        }
        else if (ReportOperationType == "-")
        {
          if (ddlPricesToShow.SelectedValue == "0")
          {
            articleMovement.ArticlePrice -= (decimal)(Math.Round(netCostPrice, pricesDecimals) * (Math.Round((decimal)documentDetailComponent.Quantity, quantityDecimals)));
          }
          else if (ddlPricesToShow.SelectedValue == "1")
          {
            articleMovement.ArticlePrice -= (decimal)(Math.Round(grossCostPrice, pricesDecimals) * (Math.Round((decimal)documentDetailComponent.Quantity, quantityDecimals)));
          }
          else if (ddlPricesToShow.SelectedValue == "2")
          {
            articleMovement.ArticlePrice -= (decimal)(Math.Round(averageCostPrice, pricesDecimals) * (Math.Round((decimal)documentDetailComponent.Quantity, quantityDecimals)));
          }
          articleMovement.TotalLiq -= (decimal)documentDetailComponent.TotalLiq;
        }
        // A new row goes into the list only after its first amounts are set, so the next call for
        // the same entity finds and updates it.
        if (NovoRegisto)
        {
          listArticleMovements.Add(articleMovement);
        }
      }
    }
    #endregion
  }
}
