/*
 * Dialog page that lists document types, filtered by a multi-select of types and an
 * active/inactive choice and ordered by code or designation, as an ActiveReports report sent to
 * the screen, a file or a printer. Page_Load creates the BFReports helper on every request, fills
 * the multi-select on first load and registers its client script each time. The Confirm handler
 * checks the selection and starts ProcessReport on a new thread. ProcessReport copies the order
 * and show choices into fields, calls runRpt against the database from GetReadOnlyDatabase, and
 * then prints or exports the report while updating the progress box.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataDynamics.ActiveReports;
using Web.BusinessFunctions;
using Web.ReportTools;
using Web.WebUserControls;
using DorneTia;

namespace Web.MReports.Files
{
  public partial class DocumentType : WebUIBasePage
  {
    #region Declarations

    /// <summary>
    /// Filled and run by runRpt; ProcessReport releases it after a successful print or export.
    /// </summary>
    DataDynamics.ActiveReports.ActiveReport rpt = new ActiveReport();
    ReportMethods ReportMethod = new ReportMethods();
    string report = "DocumentType";
    /// <summary>
    /// Created in each Page_Load from the company database; used for the multi-select options, its
    /// validation, reading the selection and the selection summary.
    /// </summary>
    private BFReports bfReports;
    /// <summary>
    /// Order and show choices copied from the drop-downs in ProcessReport before runRpt reads them.
    /// </summary>
    private eOrderBy orderIndex;
    private eShow showIndex;
    /// <summary>
    /// Captured in wucButton_OnCommand so errors logged on the background thread can be formatted
    /// with the request.
    /// </summary>
    private System.Web.HttpRequest PageRequest;
    #endregion

    #region Properties

    public override string PageOptionID
    {
      get { return "reportFileDocumentsType"; }
    }


    #endregion

    #region Events
    
    protected override void OnInit(EventArgs e)
    {
      base.OnInit(e);

      // The document type list is a multi-select widget, so its stylesheet and script are added to
      // the page.
      this.AddCSS(CurrentSession.Style.jQueryMultiSelect);
      this.AddJS(CurrentSession.Script.JQueryMultiSelect);

      this.wucButtonConfirm.OnButtonClick += new WebUserControls.wucButton.ButtonClickEvent(wucButton_OnCommand);

      ProgressBox.ProgressMessageBoxJavascriptFunction(this, this.Resource.GetString("ProgressBoxTitle"), "", "Confirm");
    }

    protected void Page_Load(object sender, EventArgs e)
    {
      // Recreated on every request, before postback event handlers run, because the Confirm
      // handler and runRpt both use it.
      bfReports = new BFReports(this.CompanyDatabase, this.Resource);

      if (!this.IsPostBack)
      {
        // Initialize the buttons  
        this.wucButtonConfirm.InitButton("Confirm", "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable);
        this.wucButtonCancel.InitButton("Cancel", "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable);
        this.wucButtonCancel.OnClick = this.Window.GetCloseScript();

        // Bind combobox values
        this.ddlSendTo.Items.Add(new System.Web.UI.WebControls.ListItem(this.Resource.GetString("ReportSendToScreen"), ((int)eReportSendTo.Screen).ToString()));
        // Printer is offered only outside the SaaS model.
        if (Global.ApplicationWorkingModel != eApplicationWorkingModel.SaaS)
        {
          this.ddlSendTo.Items.Add(new System.Web.UI.WebControls.ListItem(this.Resource.GetString("ReportSendToPrinter"), ((int)eReportSendTo.Printer).ToString()));
        }
        this.ddlSendTo.Items.Add(new System.Web.UI.WebControls.ListItem(this.Resource.GetString("ReportSendToFile"), ((int)eReportSendTo.File).ToString()));
        this.ddlSendTo.SelectedValue = ((int)eReportSendTo.Screen).ToString();

        #region Inicializar Configuraçao
        // Initialize the ViewState
        this.ViewState["documentTypeWindowID"] = 0;
        #endregion

        // A company custom layout adds the custom-report row, preselected at index 1, and 20
        // pixels of window height (237 instead of 217).
        if (PathTools.HasCustomVersionOfFile(PathTools.eContentType.ReportsFiles, CurrentSession.Company.Number, this.report))
        {
          this.ViewState["windowHeight"] = 237;
          this.customReportRow.Visible = true;
          this.ddlCustomReport.SelectedIndex = 1;
          this.Window.Resize(315, 237, false);
        }
        else
        {
          this.ViewState["windowHeight"] = 217;
          this.customReportRow.Visible = false;
          this.ddlCustomReport.SelectedIndex = 0;
          this.Window.Resize(315, 217, false);
        }

        System.Web.UI.HtmlControls.HtmlImage ajaxProgressHtmlImage = (System.Web.UI.HtmlControls.HtmlImage)this.UpdateProgress1.FindControl("AjaxProgress");
        if (ajaxProgressHtmlImage != null)
        {
          ajaxProgressHtmlImage.Src = String.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);
        }

        this.ViewState["windowHeightHasChanged"] = false;


        // The document type list is filled only on first load, for the company's certification
        // country, with the entity type limit set to All.
        List<eEntityType> limitTypes = new List<eEntityType> { eEntityType.All };
        // por causa de faturas de venda e suas notas de crédito 
        // que têm de continuar existir na base de dados
        bfReports.FillDocumentTypesSelectOptions(this.ddlDocumentType, CurrentSession.CompanyCertificationCountry, limitTypes, false, false);

      }

      // Hide/Display the DocType div and resize the window depending on the selected sendTo value
      if (Convert.ToByte(this.ddlSendTo.SelectedValue) != Convert.ToByte(Web.eReportSendTo.File))
      {
        // Same height toggle as in the other report pages: the flag says whether the export row's
        // 20 pixels are included, giving 217 on Screen, 237 after switching to File and 217 again
        // after switching back.
        if ((bool)this.ViewState["windowHeightHasChanged"])
        {
          this.ViewState["windowHeight"] = ((int)this.ViewState["windowHeight"] - 20);
        }
        this.exportRow.Visible = false;
        this.ddlDocType.SelectedIndex = 0;
        this.Window.Resize(315, (int)this.ViewState["windowHeight"], false);

        this.ViewState["windowHeightHasChanged"] = false;
      }
      else
      {
        if (!(bool)this.ViewState["windowHeightHasChanged"])
        {
          this.ViewState["windowHeight"] = ((int)this.ViewState["windowHeight"] + 20);
        }
        this.exportRow.Visible = true;
        this.Window.Resize(315, (int)this.ViewState["windowHeight"], false);

        this.ViewState["windowHeightHasChanged"] = true;
      }

      this.OverrideFormKeyEscape(this.Window.GetCloseScript());

      // Registered on every request, postbacks included, to set up the client side of the document
      // type multi-select.
      string dropdownListClientScript = bfReports.GetDropdownListClientScript(this.ddlDocumentType);
      System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "documentTypesDropdownInitScript", dropdownListClientScript, true);

    }
    #endregion

    #region Methods
    /// <summary>
    /// Only Confirm starts a report, and only when BFReports accepts the multi-select selection
    /// against cvDocumentTypes; otherwise nothing is started.
    /// </summary>
    void wucButton_OnCommand(string command, string argument)
    {
      if (command == "Confirm")
      {
        if (bfReports.SelectionIsValid(this.ddlDocumentType, this.cvDocumentTypes))
        {
          // Shows the progress box on the client before the work moves to another thread.
          System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "ProgressBox", string.Format(ProgressBox.GetMessageBoxProgressScript(this, ""), command), true);

          this.PageRequest = this.Page.Request;
          Global.CallMethodInANewThread(ProcessReport);
        }
      }
    }
    /// <summary>
    /// Builds the document type query from the page choices and runs the report into rpt; the
    /// caller sends it to the printer or exports it.
    /// </summary>
    private void runRpt(DorneTiaDataContext reportCompanyDatabase)
    {
      // Set by the order branch below; showDescr stays at the 'both' text unless Active or
      // Inactive is chosen.
      string orderByDescr = "";
      string showDescr = this.Resource.GetString("ReportBothShow");

      (List<string> Selections, bool AllSelected) selectedDocumentTypeCodes = bfReports.GetSelectedOptions(this.ddlDocumentType);

      // Projects only the columns listed here; the query runs at ToList below, inside the try
      // block of ProcessReport.
      var data =
        from documentType in reportCompanyDatabase.DocumentTypes
        select new
        {
          documentType.Code,
          documentType.Designation,
          documentType.EntityType,
          documentType.TransactionType,
          documentType.SAFTCode,
          documentType.CurrentAccountTransactionType,
          documentType.StockTransactionType,
          documentType.IsActive
        };

      // When every option is selected, no code filter is added and all document types are listed;
      // otherwise only the selected codes are kept.
      if (!selectedDocumentTypeCodes.AllSelected)
      {
        data = data.Where(ds => selectedDocumentTypeCodes.Selections.Contains(ds.Code));
      }

      // Other show values keep both active and inactive types.
      switch (this.showIndex)
      {
        case eShow.Active:
          data = data.Where(ds => ds.IsActive == true);
          showDescr = this.Resource.GetString("ReportActiveShow");
          break;
        case eShow.Inactive:
          data = data.Where(ds => ds.IsActive == false);
          showDescr = this.Resource.GetString("ReportInActiveShow");
          break;
      }

      // Any order value other than Designation sorts by code.
      if (this.orderIndex == eOrderBy.Designation)
      {
        data = data.OrderBy(ds => ds.Designation);
        orderByDescr = this.Resource.GetString("DocumentTypeDesignation");
      }
      else
      {
        data = data.OrderBy(ds => ds.Code);
        orderByDescr = this.Resource.GetString("DocumentTypeCode");
      }

      // Value 1 in the custom-report drop-down selects the company's own layout file.
      ReportMethod.LoadLayout(rpt, PathTools.GetFullReportName(PathTools.eContentType.ReportsFiles, CurrentSession.Company.Number, report, Convert.ToByte(this.ddlCustomReport.SelectedValue) == 1));
      rpt.Document.Printer.PrinterName = "";
      rpt.DataSource = data.ToList();
      rpt.Restart();

      ResourceTools.SetResource(Resource, rpt);

      ReportMethod.SetReportLabelContent(rpt, "lblHeader", CurrentSession.Company.ComercialDesignation);
      ReportMethod.SetReportLabelContent(rpt, "lblDateTime", DateTime.Now.ToString());

      ReportMethod.ClearDynamicQuery();
      // Summary lines, in order: the selected document types, the sort order, the show filter, and
      // a read-only database note when it applies.
      ReportMethod.AddDynamicQuery(String.Format("{0}: {1}", this.Resource.GetString("ReportDocumentTypes"), bfReports.GetDropdownListSelectionString(selectedDocumentTypeCodes.Selections)));
      ReportMethod.AddDynamicQuery(String.Format("{0} {1}", this.Resource.GetString("ReportOrderBy"), orderByDescr));
      ReportMethod.AddDynamicQuery(String.Format("{0}: {1}", this.Resource.GetString("ReportShow"), showDescr));
      if (IsReadOnlyDatabase(reportCompanyDatabase))
      {
        ReportMethod.AddDynamicQuery(Resource.GetString("ReportUsingReadOnlyDatabase"));
      }
      ReportMethod.ApplyDynamicQuery(rpt, "lblDynamicQuery");

      rpt.Run(false);
    }

    /// <summary>
    /// Runs on the thread from wucButton_OnCommand; the progress box goes from Preparing to
    /// Printing and then ends closed, closed after running a script, or in error.
    /// </summary>
    private void ProcessReport()
    {
      string scriptToSend = "";
      ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, 2, 0, this.Resource.GetString("ReportProgressBoxPreparing"), false, true);

      this.orderIndex = (eOrderBy)Convert.ToByte(this.ddlOrder.SelectedValue);
      this.showIndex = (eShow)Convert.ToByte(this.ddlShow.SelectedValue);
      // Per-run counter kept in view state and used in the export call and the window name; the
      // second run, for example, opens ViewReportDocumentType2.
      this.ViewState["documentTypeWindowID"] = (int)this.ViewState["documentTypeWindowID"] + 1;

      // Report data is read from the database returned for the day before the current working
      // date.
      DorneTiaDataContext reportCompanyDatabase = GetReadOnlyDatabase(Global.GetCurrentWorkingDate(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company).AddDays(-1));

      // runRpt failures are kept rather than thrown so they can be logged and shown in the
      // progress box.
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
        // Printer sends the report to the terminal's report printer; Screen and File go through
        // exportRpt with the chosen format.
        if (Convert.ToByte(this.ddlSendTo.SelectedValue) == Convert.ToByte(eReportSendTo.Printer))
        {
          error = ReportMethod.printRpt(rpt, CurrentSession.TerminalConfiguration.PrinterReports);
        }
        else
        {
          error = ReportMethod.exportRpt(CurrentSession.Company, CurrentSession.TerminalConfiguration, CurrentSession.Path, (eReportSendTo)Convert.ToByte(this.ddlSendTo.SelectedValue), (eDocumentFormat)Convert.ToByte(this.ddlDocType.SelectedValue), CurrentSession.TerminalConfiguration.DefaultZoomReports, rpt, this.report, CurrentSession.TerminalConfiguration.Code, (int)this.ViewState["documentTypeWindowID"]);
          // A successful export returns a script that opens the report window.
          if (error == null)
          {
            scriptToSend = cWindow.CleanOpenWindowScript(ReportMethod.GetOpenReportWindowScript(this, "ViewReport" + this.report + this.ViewState["documentTypeWindowID"], "|DocumentTypeReport", ReportMethod.FullHTTPExportFilename));
          }
        }
        #endregion

        #region Dispose

        // Disposed and cleared only when runRpt succeeded.
        this.rpt.Dispose();
        this.rpt = null;
        this.ReportMethod = null;
        #endregion

        if (error != null)
        {
          // Logged with the captured request; the message names printing only when the printer was
          // the target.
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
      // Printing leaves no script, so in that case the box simply closes.
      if (!string.IsNullOrEmpty(scriptToSend))
      {
        ProgressBox.SetInfo(this.Page, ProgressBox.eStates.ExecuteScriptAndClose, 2, 2, "", false, false, scriptToSend);
        return;
      }

      ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Close, 2, 2, "", false, false, "");
    }

    #endregion
  }
}
