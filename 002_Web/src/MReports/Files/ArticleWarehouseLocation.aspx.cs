/*
 * Builds a warehouse-location report of articles filtered by family, sub-family, sub-sub-family,
 * article, warehouse and supplier ranges, and sends it to the screen, a printer or a file.
 * Page_Load fills in the default ranges and the destination list. On every request it also
 * reapplies the help-list filters kept in Session, which the family and sub-family text-change
 * handlers write when a single family or sub-family is chosen. The confirm button starts
 * ProcessReport on a new thread. ProcessReport copies the text boxes into the code fields, and
 * runRpt parses those fields into numeric bounds, queries the database and runs the result into
 * rpt. ProcessReport then prints or exports rpt, disposes it, and reports progress or errors
 * through ProgressBox.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.Linq;
using System.Text;
using System.Web.UI.HtmlControls;
using DataDynamics.ActiveReports.Export.Pdf;
using DataDynamics.ActiveReports.Export.Xls;
using Web.ReportTools;
using Web.WebUserControls;

namespace Web.MReports.Files
{
	public partial class ArticleWarehouseLocation : WebUIBasePage
	{
		/// <summary>
		/// Report that runRpt fills and runs and ProcessReport prints or exports. ProcessReport
		/// disposes it and sets it to null after output, so a page instance produces one report.
		/// </summary>
		private DataDynamics.ActiveReports.ActiveReport rpt = new DataDynamics.ActiveReports.ActiveReport();
		/// <summary>
		/// Helper used for layout loading, labels, the filter summary, output and window sizing.
		/// ProcessReport sets it to null after output.
		/// </summary>
		private ReportMethods ReportMethod = new ReportMethods();
		/// <summary>
		/// Report name used to find the layout file, to check for a custom version, and to name the
		/// export and its viewer window.
		/// </summary>
		private string report = "ArticleWarehouseLocation";

		/// <summary>
		/// Range bounds as typed, copied from the text boxes by ProcessReport before runRpt parses
		/// them. An empty from-bound becomes 0 and an empty to-bound becomes the type's maximum.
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
		private string supplierFromCode = "";
		private string supplierToCode = "";
		/// <summary>
		/// Sort and active-state choices, read from ddlOrder and ddlShow in ProcessReport.
		/// </summary>
		private ReportTools.eOrderBy orderIndex;
		private ReportTools.eShow showIndex;
		/// <summary>
		/// Request captured on the request thread in wucButton_OnCommand, so that ProcessReport,
		/// running on another thread, can pass it when formatting logged exceptions.
		/// </summary>
		HttpRequest PageRequest;

		public override string PageOptionID
		{
			get
			{
				return "reportFileArticlesWarehouseLocation";
			}
		}

		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);

			// Confirm goes through wucButton_OnCommand, which hands the work to a background
			// thread.
			wucButtonConfirm.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);

			// Registers the client script for the progress box that wucButton_OnCommand opens when
			// Confirm is pressed.
			ProgressBox.ProgressMessageBoxJavascriptFunction(this, Resource.GetString("ProgressBoxTitle"), "", "Confirm");
		}

		protected void Page_Load(object sender, EventArgs e)
		{
			if (!IsPostBack)
			{
				// Defaults go in first so every range box starts filled. runRpt skips the
				// sub-family and supplier filters only while those boxes still hold these default
				// ranges.
				BindReport();

				wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
				wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
				wucButtonCancel.OnClick = Window.GetCloseScript();

				ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToScreen"), ((byte)eReportSendTo.Screen).ToString()));

				// Printer output is offered only outside the SaaS working model, so under SaaS the
				// list holds just screen and file.
				if (Global.ApplicationWorkingModel != eApplicationWorkingModel.SaaS)
				{
					ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToPrinter"), ((byte)eReportSendTo.Printer).ToString()));
				}

				ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToFile"), ((byte)eReportSendTo.File).ToString()));

				ddlSendTo.SelectedValue = ((byte)eReportSendTo.Screen).ToString();

				txtFromFamilyCode.Focus();

				// Counter raised by ProcessReport on each run; it gives each exported report its
				// own window name and export number.
				this.ViewState["articleWarehouseLocationWindowID"] = 0;

				// With these keys gone, ApplySubFamilyFilter and ApplySubSubFamilyFilter return
				// early until a single family or sub-family is picked, so values left in the
				// session earlier don't narrow the help lists.
				Session.Remove("FamilyReport.wucHelpListFromSubFamilyCode.CustomQuery");
				Session.Remove("FamilyReport.wucHelpListFromSubFamilyCode.TitleOrResourceID");
				Session.Remove("FamilyReport.wucHelpListToSubFamilyCode.CustomQuery");
				Session.Remove("FamilyReport.wucHelpListToSubFamilyCode.TitleOrResourceID");
				Session.Remove("FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery");
				Session.Remove("FamilyReport.wucHelpListFromSubSubFamilyCode.TitleOrResourceID");
				Session.Remove("FamilyReport.wucHelpListToSubSubFamilyCode.CustomQuery");
				Session.Remove("FamilyReport.wucHelpListToSubSubFamilyCode.TitleOrResourceID");

				// When a custom layout exists, the chooser is shown with its second entry
				// selected. runRpt uses the custom layout only when the chooser's value is 1.
				if (PathTools.HasCustomVersionOfFile(PathTools.eContentType.ReportsFiles, CurrentSession.Company.Number, report))
				{
					customReportRow.Visible = true;
					ddlCustomReport.SelectedIndex = 1;
				}
				else
				{
					customReportRow.Visible = false;
					ddlCustomReport.SelectedIndex = 0;
				}


				HtmlImage imgAjaxProgress = (HtmlImage)UpdateProgress1.FindControl("AjaxProgress");

				if (imgAjaxProgress != null)
				{
					imgAjaxProgress.Src = string.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);
				}

				// Called with null arguments to size the window and set up the export row for the
				// initial Screen destination.
				ddlSendTo_SelectedIndexChanged(null, null);
			}

			// Registered on every request, postbacks included.
			RegisterTextboxHelp(txtFromFamilyCode, wucHLFromFamilyCode);
			RegisterTextboxHelp(txtToFamilyCode, wucHLToFamilyCode);
			RegisterTextboxHelp(txtFromSubFamilyCode, wucHelpListFromSubFamilyCode);
			RegisterTextboxHelp(txtToSubFamilyCode, wucHelpListToSubFamilyCode);
			RegisterTextboxHelp(txtFromSubSubFamilyCode, wucHelpListFromSubSubFamilyCode);
			RegisterTextboxHelp(txtToSubSubFamilyCode, wucHelpListToSubSubFamilyCode);
			RegisterTextboxHelp(txtArticleFromCode, wucArticleHelpListFromCode);
			RegisterTextboxHelp(txtArticleToCode, wucArticleHelpListToCode);
			RegisterTextboxHelp(txtWarehouseFromCode, wucWarehouseHelpListFromCode);
			RegisterTextboxHelp(txtWarehouseToCode, wucWarehouseHelpListToCode);
			RegisterTextboxHelp(txtSupplierFromCode, wucSupplierHelpListFromCode);
			RegisterTextboxHelp(txtSupplierToCode, wucSupplierHelpListToCode);

			// The help-list queries live in Session and are reapplied on each request; each call
			// does nothing while its session key is absent.
			ApplySubFamilyFilter();
			ApplySubSubFamilyFilter();

			OverrideFormKeyEscape(Window.GetCloseScript());

		}

		void wucButton_OnCommand(string command, string argument)
		{
			if (command == "Confirm")
			{
				// The progress box is shown before the thread starts, and ProcessReport updates it
				// as each step finishes.
				ScriptManager.RegisterStartupScript(this, this.GetType(), "ProgressBox", string.Format(ProgressBox.GetMessageBoxProgressScript(this, ""), command), true);

				PageRequest = Page.Request;

				// ProcessReport runs on its own thread, so this handler returns without waiting
				// for the report.
				Global.CallMethodInANewThread(new System.Threading.ThreadStart(ProcessReport));

			}
		}

		/// <summary>
		/// A line of the report: where an article is kept in a warehouse.
		/// </summary>
		private class cArticleWarehouseLocation
		{
			public string ArticleCode { get; set; }
			public string ArticleDesignation { get; set; }
			public bool IsActive { get; set; }
			public int FamilyCode { get; set; }
			public string FamilyDesignation { get; set; }
			/// <summary>
			/// Null when the article has no sub-family or sub-sub-family, as set by the projection
			/// in runRpt.
			/// </summary>
			public int? SubFamilyCode { get; set; }
			public int? SubSubFamilyCode { get; set; }
			public short WarehouseCode { get; set; }
			public string WarehouseDesignation { get; set; }
			public string Location { get; set; }
			public double CurrentStock { get; set; }
		}

		/// <summary>
		/// Lists the warehouse locations of the articles chosen on the page and runs the report
		/// into rpt; the caller sends it to the printer or exports it.
		/// </summary>
		private void runRpt(DorneTia.DorneTiaDataContext reportCompanyDatabase)
		{
			// Empty boxes leave a bound open: the from-bound becomes 0 and the to-bound the type's
			// maximum. Text that isn't a number throws here, and ProcessReport reports it as a run
			// error. Warehouse codes are parsed as Int16, so a value such as 40000 overflows.
			int familyFrom = string.IsNullOrEmpty(familyFromCode) ? 0 : Convert.ToInt32(familyFromCode);
			int familyTo = string.IsNullOrEmpty(familyToCode) ? int.MaxValue : Convert.ToInt32(familyToCode);
			int subFamilyFrom = string.IsNullOrEmpty(subFamilyFromCode) ? 0 : Convert.ToInt32(subFamilyFromCode);
			int subFamilyTo = string.IsNullOrEmpty(subFamilyToCode) ? int.MaxValue : Convert.ToInt32(subFamilyToCode);
			int subSubFamilyFrom = string.IsNullOrEmpty(subSubFamilyFromCode) ? 0 : Convert.ToInt32(subSubFamilyFromCode);
			int subSubFamilyTo = string.IsNullOrEmpty(subSubFamilyToCode) ? int.MaxValue : Convert.ToInt32(subSubFamilyToCode);
			short warehouseFrom = string.IsNullOrEmpty(warehouseFromCode) ? (short)0 : Convert.ToInt16(warehouseFromCode);
			short warehouseTo = string.IsNullOrEmpty(warehouseToCode) ? short.MaxValue : Convert.ToInt16(warehouseToCode);
			int supplierFrom = string.IsNullOrEmpty(supplierFromCode) ? 0 : Convert.ToInt32(supplierFromCode);
			int supplierTo = string.IsNullOrEmpty(supplierToCode) ? int.MaxValue : Convert.ToInt32(supplierToCode);
			// An empty to-code becomes the same string BindReport puts in that box. An empty
			// from-code compares below any code, so it sets no lower bound.
			string articleTo = string.IsNullOrEmpty(articleToCode) ? "ZZZZZZZZZZZZZZZZZZZZZ" : articleToCode;
			string showDescr = Resource.GetString("ReportBothShow");

			// The query is deferred: nothing reaches the database until lines.ToList() below, so
			// each Where added later narrows this same query. The family, warehouse and article
			// ranges always apply.
			var stocks = reportCompanyDatabase.ArticleStocks
				.Where(s => s.Warehouse.WarehouseCode >= warehouseFrom && s.Warehouse.WarehouseCode <= warehouseTo &&
					s.Article.Family.FamilyCode >= familyFrom && s.Article.Family.FamilyCode <= familyTo &&
					string.Compare(s.Article.ArticleCode, articleFromCode) >= 0 && string.Compare(s.Article.ArticleCode, articleTo) <= 0);

			// Sub-family and sub-sub-family ranges apply only to articles that have them, as
			// the defaults cover every code.
			if (subFamilyFrom != 0 || subFamilyTo != 999999)
			{
				// The test compares against 999999, the BindReport default, and not against
				// int.MaxValue. An emptied to-box, as ChangedFamilyFilter leaves it, yields
				// int.MaxValue, so this filter runs and drops the articles that have no
				// sub-family.
				stocks = stocks.Where(s => s.Article.SubFamily != null && s.Article.SubFamily.Code >= subFamilyFrom && s.Article.SubFamily.Code <= subFamilyTo);
			}
			if (subSubFamilyFrom != 0 || subSubFamilyTo != 999999)
			{
				// Same rule one level down: with the boxes cleared by ChangedFamilyFilter or
				// ChangedSubFamilyFilter, only articles that have a sub-sub-family remain.
				stocks = stocks.Where(s => s.Article.SubSubFamily != null && s.Article.SubSubFamily.Code >= subSubFamilyFrom && s.Article.SubSubFamily.Code <= subSubFamilyTo);
			}
			// The supplier range keeps the articles bought from a supplier in that range.
			if (supplierFrom != 0 || supplierTo != 9999999)
			{
				// An article stays if any of its linked entities has a code in range; an article
				// with no linked entity drops out whenever this filter runs.
				stocks = stocks.Where(s => s.Article.ArticleEntities.Any(ae => ae.Entity.Code >= supplierFrom && ae.Entity.Code <= supplierTo));
			}

			// Any show value other than Active or Inactive keeps both kinds of article and leaves
			// showDescr as ReportBothShow.
			switch (showIndex)
			{
				case eShow.Active:
					stocks = stocks.Where(s => s.Article.IsActive);
					showDescr = Resource.GetString("ReportActiveShow");
					break;
				case eShow.Inactive:
					stocks = stocks.Where(s => !s.Article.IsActive);
					showDescr = Resource.GetString("ReportInActiveShow");
					break;
			}

			// Maps each stock row to a report line; a null location becomes an empty string.
			var lines = stocks.Select(s => new cArticleWarehouseLocation()
			{
				ArticleCode = s.Article.ArticleCode,
				ArticleDesignation = s.Article.Designation,
				IsActive = s.Article.IsActive,
				FamilyCode = s.Article.Family.FamilyCode,
				FamilyDesignation = s.Article.Family.Designation,
				SubFamilyCode = s.Article.SubFamily == null ? (int?)null : s.Article.SubFamily.Code,
				SubSubFamilyCode = s.Article.SubSubFamily == null ? (int?)null : s.Article.SubSubFamily.Code,
				WarehouseCode = s.Warehouse.WarehouseCode,
				WarehouseDesignation = s.Warehouse.Designation,
				Location = s.Location == null ? "" : s.Location,
				CurrentStock = s.Current
			});

			string orderByDescr;
			// Every order value other than Designation sorts by article code. Within one article,
			// the rows are ordered by warehouse code.
			if (orderIndex == eOrderBy.Designation)
			{
				lines = lines.OrderBy(l => l.ArticleDesignation).ThenBy(l => l.WarehouseCode);
				orderByDescr = Resource.GetString("ReportOrderByDesignation");
			}
			else
			{
				lines = lines.OrderBy(l => l.ArticleCode).ThenBy(l => l.WarehouseCode);
				orderByDescr = Resource.GetString("ReportOrderByCode");
			}

			// Loads the custom layout when the custom chooser's value is 1, and the standard
			// layout otherwise.
			ReportMethod.LoadLayout(rpt, PathTools.GetFullReportName(PathTools.eContentType.ReportsFiles, CurrentSession.Company.Number, report, Convert.ToByte(ddlCustomReport.SelectedValue) == 1));
			rpt.Document.Printer.PrinterName = "";
			// ToList runs the query here, so database errors surface inside runRpt and reach the
			// catch in ProcessReport.
			rpt.DataSource = lines.ToList();
			rpt.Restart();

			ResourceTools.SetResource(Resource, rpt);
			ReportMethod.SetReportLabelContent(rpt, "lblHeader", CurrentSession.Company.ComercialDesignation);
			ReportMethod.SetReportLabelContent(rpt, "lblDateTime", DateTime.Now.ToString());
			ReportMethod.SetReportLabelContent(rpt, "lblQuantityFormat", Global.GetQuantityStringFormat(generalConfiguration.QuantityNumberOfDecimals));

			// Builds the filter summary from the raw box text, so an empty bound prints as empty;
			// only the article to-bound shows its substituted default.
			ReportMethod.ClearDynamicQuery();
			ReportMethod.AddDynamicQuery(Resource.GetString("ReportFamily") + ": " + familyFromCode + " - " + familyToCode);
			ReportMethod.AddDynamicQuery(Resource.GetString("ReportSubFamily") + ": " + subFamilyFromCode + " - " + subFamilyToCode);
			ReportMethod.AddDynamicQuery(Resource.GetString("ReportSubSubFamily") + ": " + subSubFamilyFromCode + " - " + subSubFamilyToCode);
			ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromArticle") + " " + articleFromCode + " " + Resource.GetString("ReportToArticle") + " " + articleTo);
			ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromWarehouseCode") + " " + warehouseFromCode + " " + Resource.GetString("ReportToWarehouse") + " " + warehouseToCode);
			ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromSupplier") + " " + supplierFromCode + " " + Resource.GetString("ReportToSupplier") + " " + supplierToCode);
			ReportMethod.AddDynamicQuery(String.Format("{0} {1}", Resource.GetString("ReportOrderBy"), orderByDescr));
			ReportMethod.AddDynamicQuery(String.Format("{0}: {1}", Resource.GetString("ReportShow"), showDescr));
			// Adds a note to the summary when IsReadOnlyDatabase reports the given context as
			// read-only.
			if (IsReadOnlyDatabase(reportCompanyDatabase))
			{
				ReportMethod.AddDynamicQuery(Resource.GetString("ReportUsingReadOnlyDatabase"));
			}
			ReportMethod.ApplyDynamicQuery(rpt);

			// Generates the report pages that ProcessReport then prints or exports.
			rpt.Run(false);
		}

		/// <summary>
		/// Background step started by wucButton_OnCommand. It reads the form, runs the report
		/// against the read-only database for the day before the working date, outputs it, and
		/// reports progress through ProgressBox as steps 0, 1 and 2 of 2. On any failure it logs
		/// the exception, shows an error and returns without a close script.
		/// </summary>
		private void ProcessReport()
		{
			string CloseScript = "";

			ProgressBox.SetInfo(Page, ProgressBox.eStates.Running, 2, 0, Resource.GetString("ReportProgressBoxPreparing"), false, true);

			// Copied into fields here because runRpt reads the fields, not the controls.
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
			supplierFromCode = txtSupplierFromCode.Text;
			supplierToCode = txtSupplierToCode.Text;
			orderIndex = (eOrderBy)(Convert.ToByte(ddlOrder.SelectedValue));
			showIndex = (eShow)(Convert.ToInt16(ddlShow.SelectedValue));


			// Raised before export so that each run gets a new window name: the first run opens
			// ViewReportArticleWarehouseLocation1, the next ViewReportArticleWarehouseLocation2.
			this.ViewState["articleWarehouseLocationWindowID"] = (int)this.ViewState["articleWarehouseLocationWindowID"] + 1;

			// The read-only database is requested as of the day before the current working date.
			DateTime yesterday = Global.GetCurrentWorkingDate(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company).AddDays(-1);

			DorneTia.DorneTiaDataContext realDB = GetReadOnlyDatabase(yesterday);

			Exception currentException = null;

			// Exceptions from runRpt, including bad numbers in the range boxes, are kept and
			// handled after the progress update instead of escaping the thread.
			try
			{
				runRpt(realDB);
			}
			catch (Exception ex)
			{
				currentException = ex;
			}

			ProgressBox.SetInfo(Page, ProgressBox.eStates.Running, 2, 1, Resource.GetString("ReportProgressBoxPrinting"), false, true);

			if (currentException == null)
			{
				Exception ex = null;
				// Printing goes to the terminal's report printer. Every other destination goes
				// through exportRpt, and after a successful export the viewer window script reads
				// ReportMethod.FullHTTPExportFilename.
				if (Convert.ToByte(ddlSendTo.SelectedValue) == (byte)eReportSendTo.Printer)
				{
					ex = ReportMethod.printRpt(rpt, CurrentSession.TerminalConfiguration.PrinterReports);
				}
				else
				{
					ex = ReportMethod.exportRpt(CurrentSession.Company, CurrentSession.TerminalConfiguration, CurrentSession.Path, (eReportSendTo)(Convert.ToByte(ddlSendTo.SelectedValue)), (eDocumentFormat)(Convert.ToByte(ddlDocType.SelectedValue)), CurrentSession.TerminalConfiguration.DefaultZoomReports, rpt, report, CurrentSession.TerminalConfiguration.Code, (int)this.ViewState["articleWarehouseLocationWindowID"]);

					if (ex == null)
					{
						// Only a successful export yields a script. Printing leaves CloseScript
						// empty, so the progress box just closes.
						CloseScript = cWindow.CleanOpenWindowScript(ReportMethod.GetOpenReportWindowScript(this, "ViewReport" + report + this.ViewState["articleWarehouseLocationWindowID"], "|ArticleWarehouseLocationReport", ReportMethod.FullHTTPExportFilename));
					}
				}

				// Released before the error check, whatever the outcome; rpt and ReportMethod are
				// null from here on.
				rpt.Dispose();
				rpt = null;
				ReportMethod = null;

				if (ex != null)
				{
					LogTools.Add(LogTools.eType.FatalError, ex.Message, Global.GetFormatedException(ex, PageRequest));

					// The error text depends on the destination: printing and exporting use
					// different messages.
					ProgressBox.SetInfo(Page, ProgressBox.eStates.Error, -1, -1, Convert.ToByte(ddlSendTo.SelectedValue) == (byte)eReportSendTo.Printer ? Resource.GetString("ReportErrorPrinting") : Resource.GetString("ReportErrorRunning"), false, false);

					return;
				}
			}
			else
			{
				LogTools.Add(LogTools.eType.FatalError, currentException.Message, Global.GetFormatedException(currentException, PageRequest));
				ProgressBox.SetInfo(Page, ProgressBox.eStates.Error, -1, -1, Resource.GetString("ReportErrorRunning"), false, false);

				return;
			}

			// With a script, the box runs it to open the exported report and then closes; without
			// one, it only closes.
			if (!string.IsNullOrEmpty(CloseScript))
			{
				ProgressBox.SetInfo(Page, ProgressBox.eStates.ExecuteScriptAndClose, 2, 2, "", false, false, CloseScript);
			}
			else
			{
				ProgressBox.SetInfo(Page, ProgressBox.eStates.Close, 2, 2, "", false, false, "");
			}
		}

		/// <summary>
		/// Copying the from-code into the to-box makes a single-family range, which
		/// ChangedFamilyFilter needs before it enables the sub-family boxes.
		/// </summary>
		protected void txtFromFamilyCode_TextChanged(object sender, EventArgs e)
		{
			txtToFamilyCode.Text = txtFromFamilyCode.Text;

			ChangedFamilyFilter();

			txtToFamilyCode.Focus();
		}

		protected void txtToFamilyCode_TextChanged(object sender, EventArgs e)
		{
			ChangedFamilyFilter();

			if (txtFromSubFamilyCode.Enabled)
			{
				txtToFamilyCode.Focus();
			}
		}

		/// <summary>
		/// Enables the sub-family boxes only when both family boxes hold the same non-empty code of
		/// an existing family, for example 5 and 5; any other input disables them. It always clears
		/// the sub-family and sub-sub-family boxes and disables the sub-sub-family ones.
		/// </summary>
		private void ChangedFamilyFilter()
		{
			DorneTia.Family family = null;

			if (txtFromFamilyCode.Text.Length > 0 && txtFromFamilyCode.Text == txtToFamilyCode.Text)
			{
				// Matches on the string form of the code, so typing 05 finds no family 5 and
				// leaves the sub-family boxes disabled.
				var filterFamily = CompanyDatabase.Families.Where(f => f.FamilyCode.ToString() == txtFromFamilyCode.Text);

				if (filterFamily.Any())
				{
					family = filterFamily.First();
				}
			}

			txtFromSubFamilyCode.Enabled = family != null;

			wucHelpListFromSubFamilyCode.Visible = (family != null);

			txtToSubFamilyCode.Enabled = family != null;

			wucHelpListToSubFamilyCode.Visible = (family != null);

			txtFromSubFamilyCode.Text = "";
			txtToSubFamilyCode.Text = "";

			txtFromSubSubFamilyCode.Text = "";
			txtToSubSubFamilyCode.Text = "";

			txtFromSubSubFamilyCode.Enabled = false;

			wucHelpListFromSubSubFamilyCode.Visible = false;

			txtToSubSubFamilyCode.Enabled = false;

			wucHelpListToSubSubFamilyCode.Visible = false;

			// The session keys are written only when a family is found. Otherwise the earlier
			// values stay, and Page_Load keeps applying them to the hidden help lists.
			if (family != null)
			{
				Session["FamilyReport.wucHelpListFromSubFamilyCode.CustomQuery"] = string.Format("FamilyID={0}", family.ID);
				Session["FamilyReport.wucHelpListFromSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString("ReportFamilyFilterFromSubFamilyCodeHelp", family.Designation);
				Session["FamilyReport.wucHelpListToSubFamilyCode.CustomQuery"] = string.Format("FamilyID={0}", family.ID);
				Session["FamilyReport.wucHelpListToSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString("ReportFamilyFilterToSubFamilyCodeHelp", family.Designation);

				ApplySubFamilyFilter();
			}
		}

		/// <summary>
		/// Copies the sub-family help-list query and title from Session to both help lists. Only
		/// the From query key is checked, since ChangedFamilyFilter writes all four keys together.
		/// </summary>
		private void ApplySubFamilyFilter()
		{
			if (Session["FamilyReport.wucHelpListFromSubFamilyCode.CustomQuery"] == null)
				return;

			wucHelpListFromSubFamilyCode.CustomQuery = Session["FamilyReport.wucHelpListFromSubFamilyCode.CustomQuery"].ToString();
			wucHelpListFromSubFamilyCode.TitleOrResourceID = Session["FamilyReport.wucHelpListFromSubFamilyCode.TitleOrResourceID"].ToString();
			wucHelpListFromSubFamilyCode.Update();

			wucHelpListToSubFamilyCode.CustomQuery = Session["FamilyReport.wucHelpListToSubFamilyCode.CustomQuery"].ToString();
			wucHelpListToSubFamilyCode.TitleOrResourceID = Session["FamilyReport.wucHelpListToSubFamilyCode.TitleOrResourceID"].ToString();
			wucHelpListToSubFamilyCode.Update();
		}

		/// <summary>
		/// Same pattern as the family boxes: a single sub-family range lets ChangedSubFamilyFilter
		/// enable the sub-sub-family boxes.
		/// </summary>
		protected void txtFromSubFamilyCode_TextChanged(object sender, EventArgs e)
		{
			txtToSubFamilyCode.Text = txtFromSubFamilyCode.Text;

			ChangedSubFamilyFilter();

			txtToSubFamilyCode.Focus();
		}

		protected void txtToSubFamilyCode_TextChanged(object sender, EventArgs e)
		{
			ChangedSubFamilyFilter();

			if (txtFromSubFamilyCode.Enabled)
			{
				txtToFamilyCode.Focus();
			}
		}

		/// <summary>
		/// Finds the family from the from-box alone. It enables the sub-sub-family boxes only when
		/// both sub-family boxes hold the same non-empty code of a sub-family of that family, and
		/// it always clears the sub-sub-family boxes.
		/// </summary>
		private void ChangedSubFamilyFilter()
		{
			DorneTia.Family family = null;
			DorneTia.SubFamily subFamily = null;

			var filterFamily = CompanyDatabase.Families.Where(f => f.FamilyCode.ToString() == txtFromFamilyCode.Text);

			if (filterFamily.Any())
			{
				family = filterFamily.First();
			}
			if (family != null)
			{
				if (txtFromSubFamilyCode.Text.Length > 0 && txtFromSubFamilyCode.Text == txtToSubFamilyCode.Text)
				{
					// The family ID is part of the match, so a sub-family code is looked up only
					// within the chosen family.
					var filterSubFamily = CompanyDatabase.SubFamilies.Where(sf => sf.Code.ToString() == txtFromSubFamilyCode.Text && sf.FamilyID == family.ID);

					if (filterSubFamily.Any())
					{
						subFamily = filterSubFamily.First();
					}
				}
			}

			txtFromSubSubFamilyCode.Enabled = subFamily != null;

			wucHelpListFromSubSubFamilyCode.Visible = (subFamily != null);

			txtToSubSubFamilyCode.Enabled = subFamily != null;

			wucHelpListToSubSubFamilyCode.Visible = (subFamily != null);

			txtFromSubSubFamilyCode.Text = "";
			txtToSubSubFamilyCode.Text = "";

			if (subFamily != null)
			{
				Session["FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery"] = string.Format("SubFamilyID={0}", subFamily.ID);
				Session["FamilyReport.wucHelpListFromSubSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString("ReportFamilyFilterFromSubSubFamilyCodeHelp", family.Designation, subFamily.Designation);
				Session["FamilyReport.wucHelpListToSubSubFamilyCode.CustomQuery"] = string.Format("SubFamilyID={0}", subFamily.ID);
				Session["FamilyReport.wucHelpListToSubSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString("ReportFamilyFilterToSubSubFamilyCodeHelp", family.Designation, subFamily.Designation);

				ApplySubSubFamilyFilter();
			}
		}

		/// <summary>
		/// Sub-sub-family counterpart of ApplySubFamilyFilter, keyed on the From query that
		/// ChangedSubFamilyFilter writes with the other three keys.
		/// </summary>
		private void ApplySubSubFamilyFilter()
		{
			if (Session["FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery"] == null)
				return;

			wucHelpListFromSubSubFamilyCode.CustomQuery = Session["FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery"].ToString();
			wucHelpListFromSubSubFamilyCode.TitleOrResourceID = Session["FamilyReport.wucHelpListFromSubSubFamilyCode.TitleOrResourceID"].ToString();
			wucHelpListFromSubSubFamilyCode.Update();

			wucHelpListToSubSubFamilyCode.CustomQuery = Session["FamilyReport.wucHelpListToSubSubFamilyCode.CustomQuery"].ToString();
			wucHelpListToSubSubFamilyCode.TitleOrResourceID = Session["FamilyReport.wucHelpListToSubSubFamilyCode.TitleOrResourceID"].ToString();
			wucHelpListToSubSubFamilyCode.Update();
		}

		/// <summary>
		/// No further level depends on this box, so the handler only copies the value into the
		/// to-box.
		/// </summary>
		protected void txtFromSubSubFamilyCode_TextChanged(object sender, EventArgs e)
		{
			txtToSubSubFamilyCode.Text = txtFromSubSubFamilyCode.Text;

			txtToSubSubFamilyCode.Focus();
		}

		protected void ddlSendTo_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Resizes the form window and updates exportRow and ddlDocType for the chosen
			// destination.
			ReportMethods.SetReportsFormWindowSize(580, 310, this, PathTools.eContentType.ReportsFiles, CurrentSession.Company.Number, report, (eReportSendTo)(Convert.ToByte(ddlSendTo.SelectedValue)), ref exportRow, ref ddlDocType, ReportMethod, panelFormFields);
		}

		/// <summary>
		/// The default bounds cover every code. The sub-family pair 0 to 999999 and the supplier
		/// pair 0 to 9999999 match the values runRpt treats as no filter, and the warehouse
		/// to-bound 9999 fits the Int16 that runRpt parses it into.
		/// </summary>
		private void BindReport()
		{
			txtFromFamilyCode.Text = "0";
			txtToFamilyCode.Text = "999999";
			txtFromSubFamilyCode.Text = "0";
			txtToSubFamilyCode.Text = "999999";
			txtFromSubSubFamilyCode.Text = "0";
			txtToSubSubFamilyCode.Text = "999999";
			txtArticleFromCode.Text = "";
			txtArticleToCode.Text = "ZZZZZZZZZZZZZZZZZZZZZ";
			txtSupplierFromCode.Text = "0";
			txtSupplierToCode.Text = "9999999";
			txtSupplierFromCode.Text = "0";
			txtSupplierToCode.Text = "9999999";
			txtWarehouseFromCode.Text = "0";
			txtWarehouseToCode.Text = "9999";
		}
	}
}
