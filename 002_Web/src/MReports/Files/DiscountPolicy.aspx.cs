/*
 * Dialog page that lets the user pick entity and article discount level ranges, a discount policy
 * type and an active/inactive filter, then builds an ActiveReports discount policy listing and
 * sends it to the screen, a file or a printer. Page_Load sets up the send-to choices, the window
 * height and the level limits from the general configuration, and the Confirm handler starts
 * ProcessReport on a new thread. ProcessReport copies the control values into the fields that
 * runRpt reads and runs the report against the database from GetReadOnlyDatabase. It then prints
 * or exports the result and moves the progress box to its final state. The rpt and ReportMethod
 * fields are shared by runRpt and ProcessReport, and they are released after a successful run has
 * been printed or exported.
 */
using System;
using System.Data.Linq;
using System.Linq;
using DataDynamics.ActiveReports;
using Web.BusinessFunctions;
using Web.ReportTools;
using Web.WebUserControls;
using DorneTia;

namespace Web.MReports.Files
{
  public partial class DiscountPolicy : WebUIBasePage
  {
    #region Declarations

    /// <summary>
    /// Report filled and run by runRpt, then printed or exported by ProcessReport, which disposes
    /// it and sets it to null afterwards.
    /// </summary>
    DataDynamics.ActiveReports.ActiveReport rpt = new ActiveReport();
    /// <summary>
    /// Helper for layout loading, label filling, the filter summary and print/export; ProcessReport
    /// sets it to null once a successful run is finished.
    /// </summary>
    ReportMethods ReportMethod = new ReportMethods();
    /// <summary>
    /// Filter choices copied from the drop-downs in ProcessReport before runRpt reads them.
    /// </summary>
    private eDiscountPolicyType discountTypeIndex;
    private eShow showIndex;
    /// <summary>
    /// Report name used to find the layout file, to check for a company custom version, and in the
    /// export call and the report window name.
    /// </summary>
    string report = "DiscountPolicy";
    /// <summary>
    /// Level bounds copied as text from the four boxes in ProcessReport; runRpt replaces empty
    /// values with default bounds and converts them to Int16 for the query.
    /// </summary>
    private string entityDiscountLevelFromCode = "";
    private string entityDiscountLevelToCode = "";
    private string articleDiscountLevelFromCode = "";
    private string articleDiscountLevelToCode = "";
    /// <summary>
    /// Request captured on the request thread in wucButton_OnCommand so the error log in
    /// ProcessReport can format exceptions with it.
    /// </summary>
    private System.Web.HttpRequest PageRequest;

    #endregion

    #region Properties

    public override string PageOptionID
    {
      get { return "reportFileDiscountPolicies"; }
    }

    #endregion

    #region Events
    
    protected override void OnInit(EventArgs e)
    {
      base.OnInit(e);

      // Confirm clicks reach wucButton_OnCommand; Cancel runs on the client through the close
      // script set in Page_Load.
      this.wucButtonConfirm.OnButtonClick += new WebUserControls.wucButton.ButtonClickEvent(wucButton_OnCommand);

      // Registers the client-side progress box function for the Confirm command;
      // wucButton_OnCommand later registers the script that opens it, and ProcessReport updates
      // it.
      ProgressBox.ProgressMessageBoxJavascriptFunction(this, this.Resource.GetString("ProgressBoxTitle"), "", "Confirm");
    }

    protected void Page_Load(object sender, EventArgs e)
    {
      // First load only: the defaults, send-to options, window size and custom layout switch are
      // set once, and later postbacks keep them through view state.
      if (!this.IsPostBack)
      {
        // Load report stuff into the screen
        this.BindReport();

        // Initialize the buttons  
        this.wucButtonConfirm.InitButton("Confirm", "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable);
        this.wucButtonCancel.InitButton("Cancel", "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable);
        this.wucButtonCancel.OnClick = this.Window.GetCloseScript();

        // Bind combobox values
        this.ddlSendTo.Items.Add(new System.Web.UI.WebControls.ListItem(this.Resource.GetString("ReportSendToScreen"), ((int)eReportSendTo.Screen).ToString()));
        // The printer option is offered only outside the SaaS model, so on SaaS ProcessReport
        // always takes the export branch.
        if (Global.ApplicationWorkingModel != eApplicationWorkingModel.SaaS)
        {
          this.ddlSendTo.Items.Add(new System.Web.UI.WebControls.ListItem(this.Resource.GetString("ReportSendToPrinter"), ((int)eReportSendTo.Printer).ToString()));
        }
        this.ddlSendTo.Items.Add(new System.Web.UI.WebControls.ListItem(this.Resource.GetString("ReportSendToFile"), ((int)eReportSendTo.File).ToString()));
        // Screen is preselected, so the export-format row starts hidden by the block below.
        this.ddlSendTo.SelectedValue = ((int)eReportSendTo.Screen).ToString();
        
        // Put focus on the first field
        this.txtEntityFromCode.Focus();

        #region Inicializar Configuraçao
        // Initialize the ViewState
        this.ViewState["discountPolicyWindowID"] = 0;
        // These replace the 'to' values BindReport just wrote, so both upper bounds start at the
        // configured maximum discount levels.
        this.txtEntityToCode.Text = generalConfiguration.MaximumEntityDiscountLevel.ToString();
        this.txtArticleToCode.Text = generalConfiguration.MaximumArticleDiscountLevel.ToString();

        #endregion

        // When the company has its own version of this report file, the custom-layout row is shown
        // and preselected at index 1, and the window is 20 pixels taller; runRpt picks the layout
        // by whether that drop-down's value is 1.
        if (PathTools.HasCustomVersionOfFile(PathTools.eContentType.ReportsFiles, CurrentSession.Company.Number, this.report))
        {
          this.ViewState["windowHeight"] = 247;
          this.customReportRow.Visible = true;
          this.ddlCustomReport.SelectedIndex = 1;
          this.Window.Resize(350, 247, false);
        }
        else
        {
          this.ViewState["windowHeight"] = 227;
          this.customReportRow.Visible = false;
          this.ddlCustomReport.SelectedIndex = 0;
          this.Window.Resize(350, 227, false);
        }

        // The progress image sits inside the UpdateProgress template, so it is found by id and
        // repointed at the session style's image path only when it is present.
        System.Web.UI.HtmlControls.HtmlImage ajaxProgressHtmlImage = (System.Web.UI.HtmlControls.HtmlImage)this.UpdateProgress1.FindControl("AjaxProgress");
        if (ajaxProgressHtmlImage != null)
        {
          ajaxProgressHtmlImage.Src = String.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);
        }

        // Starts false because the export row is hidden at this point; the block below adds or
        // removes its 20 pixels.
        this.ViewState["windowHeightHasChanged"] = false;
      }

      // Hide/Display the DocType div and resize the window depending on the selected sendTo value
      if (Convert.ToByte(this.ddlSendTo.SelectedValue) != Convert.ToByte(Web.eReportSendTo.File))
      {
        // The flag records whether the extra 20 pixels for the export-format row are included, so
        // the height changes only when the send-to choice moves to or from File. Example without a
        // custom layout: 227 while Screen is chosen, 247 after choosing File, still 247 on further
        // File postbacks, and 227 again after returning to Screen.
        if ((bool)this.ViewState["windowHeightHasChanged"])
        {
          this.ViewState["windowHeight"] = ((int)this.ViewState["windowHeight"] - 20);
        }
        this.exportRow.Visible = false;
        // Resets the document format to its first entry whenever the export row is hidden.
        this.ddlDocType.SelectedIndex = 0;
        this.Window.Resize(350, (int)this.ViewState["windowHeight"], false);

        this.ViewState["windowHeightHasChanged"] = false;
      }
      else
      {
        if (!(bool)this.ViewState["windowHeightHasChanged"])
        {
          this.ViewState["windowHeight"] = ((int)this.ViewState["windowHeight"] + 20);
        }
        this.exportRow.Visible = true;
        this.Window.Resize(350, (int)this.ViewState["windowHeight"], false);

        this.ViewState["windowHeightHasChanged"] = true;
      }

      #region Inicializar com o max definido no ficheiro de configuraçoes 
      // Set on every request, postbacks included, so the up-down controls and range validators
      // always use the configured maximum discount levels.
      wucNUDEntityFromDiscountLevel.MaximumValue = generalConfiguration.MaximumEntityDiscountLevel;
      wucNUDEntityToDiscountLevel.MaximumValue = generalConfiguration.MaximumEntityDiscountLevel;

      rvEntityFromDiscountLevel.MaximumValue = generalConfiguration.MaximumEntityDiscountLevel.ToString();
      rvEntityToDiscountLevel.MaximumValue = generalConfiguration.MaximumEntityDiscountLevel.ToString();

      wucNUDArticleFromDiscountLevel.MaximumValue = generalConfiguration.MaximumArticleDiscountLevel;
      wucNUDArticleToDiscountLevel.MaximumValue = generalConfiguration.MaximumArticleDiscountLevel;

      rvArticleFromDiscountLevel.MaximumValue = generalConfiguration.MaximumArticleDiscountLevel.ToString();
      rvArticleToDiscountLevel.MaximumValue = generalConfiguration.MaximumArticleDiscountLevel.ToString();
      #endregion

      // Escape runs the same close script as Cancel.
      this.OverrideFormKeyEscape(this.Window.GetCloseScript());
    }
    #endregion
    #region Methods
    /// <summary>
    /// Fills rpt with the discount policies that match the fields set by ProcessReport, writes the
    /// header labels and the filter summary, and runs the report. Exceptions propagate to
    /// ProcessReport, which logs them and shows an error.
    /// </summary>
    private void runRpt(DorneTiaDataContext reportCompanyDatabase)
    {
      string strDiscountTypeOption = "";
      // Stays at the 'both' text unless the show filter below is Active or Inactive.
      string strShowOption = Resource.GetString("ReportShowBoth");

      this.wucMessagePanel1.ClearMessage();

      // Empty boxes fall back to default bounds: the entity 'from' bound becomes 0 and the entity
      // 'to' bound becomes its range validator's maximum, which Page_Load sets from configuration.
      // The article bounds become the minimum and maximum of the article 'to' validator.
      if (string.IsNullOrEmpty(entityDiscountLevelFromCode))
      {
        entityDiscountLevelFromCode = "0";
      }

      if (string.IsNullOrEmpty(entityDiscountLevelToCode))
      {
        entityDiscountLevelToCode = rvEntityToDiscountLevel.MaximumValue;
      }

      if (string.IsNullOrEmpty(articleDiscountLevelFromCode))
      {
        articleDiscountLevelFromCode = rvArticleToDiscountLevel.MinimumValue;
      }

      if (string.IsNullOrEmpty(articleDiscountLevelToCode))
      {
        articleDiscountLevelToCode = rvArticleToDiscountLevel.MaximumValue;
      }

      // Only chooses the label text for the summary; a value outside the four cases leaves it
      // empty.
      switch (this.discountTypeIndex)
      {
        case eDiscountPolicyType.All:
          {
            strDiscountTypeOption = Resource.GetString("ReportDiscountPolicyTypeAll");
            break;
          }
        case eDiscountPolicyType.Fixed:
          {
            strDiscountTypeOption = Resource.GetString("DiscountPolicyTypeFixed");
            break;
          }
        case eDiscountPolicyType.RappelQuantity:
          {
            strDiscountTypeOption = Resource.GetString("DiscountPolicyTypeQuantityRappel");
            break;
          }
        case eDiscountPolicyType.RappelValue:
          {
            strDiscountTypeOption = Resource.GetString("DiscountPolicyTypeValueRappel");
            break;
          }
      }
      // LOAD DATA
      var discountPolicies = (from discountpolicy in reportCompanyDatabase.DiscountPolicies select discountpolicy).Where(ds => ds.EntityDiscountLevel >= Convert.ToInt16(entityDiscountLevelFromCode) &&
                                                                                                            ds.EntityDiscountLevel <= Convert.ToInt16(entityDiscountLevelToCode) &&
                                                                                                            ds.ArticleDiscountLevel >= Convert.ToInt16(articleDiscountLevelFromCode) &&
                                                                                                            ds.ArticleDiscountLevel <= Convert.ToInt16(articleDiscountLevelToCode));

      // The level ranges above are inclusive at both ends and compared as Int16, so non-numeric
      // text or a value above 32767 throws inside runRpt and ends as a running error in
      // ProcessReport. For a specific type, rows must also match the enum value cast to a byte.
      if (discountTypeIndex != eDiscountPolicyType.All)
      {
        discountPolicies = discountPolicies.Where(ds => ds.DiscountPolicyType == (byte)this.discountTypeIndex);
      }

      // Active or Inactive add an IsActive filter and set their own label; any other value keeps
      // all policies.
      switch (this.showIndex)
      {
        case eShow.Active:
          {
            discountPolicies = discountPolicies.Where(ds => ds.IsActive == true);
            strShowOption = Resource.GetString("ReportShowActive");
            break;
          }
        case eShow.Inactive:
          {
            discountPolicies = discountPolicies.Where(ds => ds.IsActive == false);
            strShowOption = Resource.GetString("ReportShowInActive");
            break;
          }
      }

      // Rows are ordered by entity discount level only; the query is executed when ToList is
      // called below.
      discountPolicies = discountPolicies.OrderBy(ds => ds.EntityDiscountLevel);

      // Value 1 in the custom-report drop-down selects the company's own layout file.
      this.ReportMethod.LoadLayout(this.rpt, PathTools.GetFullReportName(PathTools.eContentType.ReportsFiles, CurrentSession.Company.Number, this.report, Convert.ToByte(ddlCustomReport.SelectedValue) == 1));
      rpt.Document.Printer.PrinterName = "";
      // The query is materialized here, so database errors surface inside runRpt and are caught by
      // ProcessReport.
      this.rpt.DataSource = discountPolicies.ToList();
      this.rpt.Restart();
      ResourceTools.SetResource(this.Resource, this.rpt);

      DorneTia.Currency CurrencyInfo;      
      BFCurrency BussUni = new BFCurrency(reportCompanyDatabase);
      // The local currency's article decimals set the value format passed to the layout below.
      CurrencyInfo = BussUni.GetCurrencyInfo(generalConfiguration.LocalCurrencyID);


      // BIND VARIABLES
      ReportMethod.SetReportLabelContent(rpt, "lblHeader", CurrentSession.Company.ComercialDesignation);
      ReportMethod.SetReportLabelContent(rpt, "lblDateTime", DateTime.Now.ToString());
      // These labels carry the quantity, value and percentage format strings into the layout.
      ReportMethod.SetReportLabelContent(this.rpt, "lblQuantityFormat", Global.GetQuantityStringFormat(generalConfiguration.QuantityNumberOfDecimals));
      ReportMethod.SetReportLabelContent(this.rpt, "lblValueFormat", Global.GetValueStringFormat(CurrencyInfo.ArticleDecimals, true));
      ReportMethod.SetReportLabelContent(this.rpt, "lblPercentageFormat", Global.GetPercentageStringFormat());

      // Cleared first so only this run's filter lines are added; ApplyDynamicQuery then writes
      // them into the lblDynamicQuery label.
      ReportMethod.ClearDynamicQuery();
      // Shows the bounds after the defaults above have been applied; for example, an empty entity
      // 'from' box prints as 0.
      ReportMethod.AddDynamicQuery(Resource.GetString("ReportDiscountPolicyEntityFromLevel") + " " + entityDiscountLevelFromCode + " " + this.Resource.GetString("ReportToEntityDiscountLevel") + " " + entityDiscountLevelToCode);
      ReportMethod.AddDynamicQuery(Resource.GetString("ReportDiscountPolicyArticleFromLevel") + " " + articleDiscountLevelFromCode + " " + this.Resource.GetString("ReportToArticleDiscountLevel") + " " + articleDiscountLevelToCode);
      ReportMethod.AddDynamicQuery(Resource.GetString("DiscountPolicyType") + ": " + strDiscountTypeOption);
      ReportMethod.AddDynamicQuery(Resource.GetString("ReportShow") + ": " + strShowOption);

      // Adds a note when the data comes from a read-only database, which ProcessReport requests
      // for the day before the current working date.
      if (IsReadOnlyDatabase(reportCompanyDatabase))
      {
        ReportMethod.AddDynamicQuery(Resource.GetString("ReportUsingReadOnlyDatabase"));
      }

      ReportMethod.ApplyDynamicQuery(rpt, "lblDynamicQuery");
      this.rpt.Run(false);    
  }

    /// <summary>
    /// Runs on the request thread; only the Confirm command starts a report.
    /// </summary>
    void wucButton_OnCommand(string command, string argument)
    {
      if (command == "Confirm")
      {
        // Opens the progress box on the client through a startup script before the work moves to
        // another thread.
        System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "ProgressBox", string.Format(ProgressBox.GetMessageBoxProgressScript(this, ""), command), true);

        this.PageRequest = this.Page.Request;
        Global.CallMethodInANewThread(ProcessReport);
      }
    }

    /// <summary>
    /// Runs on the thread started by wucButton_OnCommand. It copies the page choices into fields,
    /// runs the report, and prints or exports it. Meanwhile the progress box moves from Preparing
    /// to Printing and ends closed, closed after running a script, or in error.
    /// </summary>
    private void ProcessReport()
    {
      string scriptToSend = "";
      ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, 2, 0, this.Resource.GetString("ReportProgressBoxPreparing"), false, true);

      // The fields are filled before runRpt, which reads these choices only from them.
      this.entityDiscountLevelFromCode = this.txtEntityFromCode.Text;
      this.entityDiscountLevelToCode = this.txtEntityToCode.Text;
      
      this.articleDiscountLevelFromCode = this.txtArticleFromCode.Text;
      this.articleDiscountLevelToCode = this.txtArticleToCode.Text;

      this.discountTypeIndex = (eDiscountPolicyType)Convert.ToByte(this.ddlDiscountType.SelectedValue);
      this.showIndex = (eShow)Convert.ToByte(this.ddlShow.SelectedValue);
      // Per-run counter kept in view state and passed to exportRpt and the report window name; the
      // third run, for example, opens ViewReportDiscountPolicy3.
      this.ViewState["discountPolicyWindowID"] = (int)this.ViewState["discountPolicyWindowID"] + 1;

      DorneTiaDataContext reportCompanyDatabase = GetReadOnlyDatabase(Global.GetCurrentWorkingDate(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company).AddDays(-1));

      // Exceptions from runRpt are kept instead of rethrown, so the progress box can be set to an
      // error state and the error logged.
      Exception error = null;
      try
      {
        this.runRpt(reportCompanyDatabase);
      }
      catch (Exception ex)
      {
        error = ex;
      }
      ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, 2, 1, this.Resource.GetString("ReportProgressBoxPrinting"), false, true);

      if (error == null)
      {
        #region Print / Export
        // Printer sends the report to the terminal's report printer; Screen and File both go
        // through exportRpt with the chosen format and the terminal's default zoom.
        if (Convert.ToByte(this.ddlSendTo.SelectedValue) == Convert.ToByte(eReportSendTo.Printer))
        {
          error = ReportMethod.printRpt(rpt, CurrentSession.TerminalConfiguration.PrinterReports);
        }
        else
        {
          error = ReportMethod.exportRpt(CurrentSession.Company, CurrentSession.TerminalConfiguration, CurrentSession.Path, (eReportSendTo)Convert.ToByte(this.ddlSendTo.SelectedValue), (eDocumentFormat)Convert.ToByte(this.ddlDocType.SelectedValue), CurrentSession.TerminalConfiguration.DefaultZoomReports, rpt, this.report, CurrentSession.TerminalConfiguration.Code, (int)this.ViewState["discountPolicyWindowID"]);
          // Only a successful export produces a script, which opens the exported report in a
          // window.
          if (error == null)
          {
            scriptToSend = cWindow.CleanOpenWindowScript(ReportMethod.GetOpenReportWindowScript(this, "ViewReport" + this.report + this.ViewState["discountPolicyWindowID"], "|discountPolicyReport", ReportMethod.FullHTTPExportFilename));
          }
        }
        #endregion

        #region Dispose

        // Released only on the successful-run path, after printing or exporting.
        this.rpt.Dispose();
        this.rpt = null;
        this.ReportMethod = null;
        #endregion

        if (error != null)
        {
          // A print or export failure is logged; the message names printing when the printer was
          // the target and running otherwise.
          this.LogTools.Add(Web.LogTools.eType.FatalError, error.Message, Global.GetFormatedException(error, PageRequest));
          ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Error, -1, -1, (Convert.ToByte(this.ddlSendTo.SelectedValue) == Convert.ToByte(eReportSendTo.Printer) ? this.Resource.GetString("ReportErrorPrinting") : this.Resource.GetString("ReportErrorRunning")), false, false);
          return;
        }
      }
      else
      {
        this.LogTools.Add(Web.LogTools.eType.FatalError, error.Message, Global.GetFormatedException(error, PageRequest));
        ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Error, -1, -1, this.Resource.GetString("ReportErrorRunning"), false, false);
        return;
      }
      // When a window script exists, the box runs it and closes; a printer run has no script and
      // the box simply closes.
      if (!string.IsNullOrEmpty(scriptToSend))
      {
        ProgressBox.SetInfo(this.Page, ProgressBox.eStates.ExecuteScriptAndClose, 2, 2, "", false, false, scriptToSend);
        return;
      }
      else
      {
        ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Close, 2, 2, "", false, false, "");
      }

    }

    /// <summary>
    /// Sets the entity 'from' box to 0 and clears the article 'from' box, which runRpt later treats
    /// as the article validator's minimum.
    /// </summary>
    private void BindReport()
    {
      this.txtArticleFromCode.Text = "";
      this.txtArticleToCode.Text = "ZZZZZZZZZZZZZZZZZZZZZ";
      this.txtEntityFromCode.Text = "0";
      this.txtEntityToCode.Text = "9999999";
    }
    #endregion
  }
}
