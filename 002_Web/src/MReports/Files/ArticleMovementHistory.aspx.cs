/*
 * Builds a stock-movement report for articles over a period, with the page's controls supplying
 * every filter. On the first load, Page_Load fills the defaults and options; the family and
 * sub-family text handlers enable the narrower filters and keep their help-list queries in
 * Session, which Page_Load reapplies on every request. Confirm starts ProcessReport on a new
 * thread. ProcessReport copies the control values into fields, calls runRpt on a read-only
 * database, then prints or exports rpt and drives the progress box. runRpt turns document lines
 * into rows, sorts them by article and matrix, and passes each to AddArticleValues, which keeps a
 * running balance per article in dicStock and appends to listArticleMovementsHistory, the report's
 * data source.
 */
using DataDynamics.ActiveReports;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.Linq;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Web;
using Web.BusinessFunctions;
using Web.ReportTools;
using Web.WebUserControls;
using DorneTia;
using Font = System.Drawing.Font;

namespace Web.MReports.Files {
  public partial class ArticleMovementHistory : WebUIBasePage  {
		/// <summary>
		/// One report row per stock movement. runRpt fills a partial instance from a document line
		/// or one of its components, and AddArticleValues copies it into a new instance that adds
		/// the designation, the converted quantity, the adjusted sign and the running Stock.
		/// </summary>
		private class cArticleMovementsHistory {
			public int DocumentDetailID;
			public int articleID { get; set; }
			public string articleCode { get; set; }
			public string articleDesignation { get; set; } 
			public string articleMainDesignation { get; set; }
			public byte articleType { get; set; }
			/// <summary>
			/// Raw transaction type of the document line; AddArticleValues treats 2 as a transfer
			/// and 3 as production.
			/// </summary>
			public byte transactionType { get; set; }
      /// <summary>
      /// Production type of the row's own article; for a component this is the component's article,
      /// not the parent's.
      /// </summary>
      public byte productionType { get; set; }
			public bool articleActive { get; set; }
			public string articleStockUnitCode { get; set; }
			/// <summary>
			/// Stock unit factors of the article; AddArticleValues divides converted quantities by
			/// articleStockUnitAbsoluteValue to express the balance in stock units.
			/// </summary>
			public double articleStockUnitConversionFactor { get; set; }
			public double articleStockUnitAbsoluteValue { get; set; }
			public double articleCurrentStock { get; set; }
			public int? articleMatrixID { get; set; }
			public Article Article;
			public ArticleMatrix ArticleMatrix;
			public int articleStockUnitID;
      public int numLinha;
			public decimal documentUnitaryPriceWithoutTaxesAfterDiscounts { get; set; }
      public eDocumentDetailInternalType InternalType;

			public int FamilyCode { get; set; }
			public string FamilyDesignation { get; set; }

			public int SubFamilyCode { get; set; }
			public string SubFamilyDesignation { get; set; }

			public int SubSubFamilyCode { get; set; }
      public string SubSubFamilyDesignation { get; set; }

			public int entityCode { get; set; }
			public string documentCode { get; set; }
			public string documentNumber { get; set; }
			public DateTime documentDate { get; set; }

			/// <summary>
			/// Unit of the document line (or of the component). AddArticleValues multiplies the
			/// quantity by documentUnitAbsoluteValue before dividing by the stock unit's absolute
			/// value.
			/// </summary>
			public string documentUnitCode { get; set; }
			public double documentUnitConversionFactor { get; set; }
			public double documentUnitAbsoluteValue { get; set; }
			public bool documentClosed { get; set; }

			/// <summary>
			/// Sign symbol that drives the balance in AddArticleValues: "+" adds, "-" subtracts,
			/// "*" replaces the balance, and any other value, such as "=", leaves it unchanged
			/// while the row is still listed.
			/// </summary>
			public string documentStockTransactionType { get; set; }
			/// <summary>
			/// In runRpt this holds the quantity in document units; after AddArticleValues it holds
			/// that quantity times documentUnitAbsoluteValue, and documentOriginalQuantity keeps
			/// the raw figure.
			/// </summary>
			public double documentQuantity { get; set; }
      public double documentOriginalQuantity { get; set; }

			/// <summary>
			/// True when the source warehouse code lies in the chosen warehouse range;
			/// documentSetStockOnTarget is true only for a transfer whose target warehouse lies in
			/// that range.
			/// </summary>
			public bool documentSetStockOnSource { get; set; }
			public bool documentSetStockOnTarget { get; set; }

			/// <summary>
			/// Set by runRpt for inventory transactions that name no target warehouse;
			/// AddArticleValues turns a negative "+" quantity on such a row into a positive "-".
			/// </summary>
			public bool IsInventory { get; set; }
      public bool IsComponent { get; set; }

			/// <summary>
			/// Running balance of the row's article and matrix after this row, in stock units, as
			/// built in dicStock.
			/// </summary>
			public double Stock { get; set; }

			public int? sourceWareHouseCode { get; set; }
			public string sourceWareHouseDesignationToShow { get; set; }

			public int? targetWareHouseCode { get; set; }
		  public string targetWareHouseDesignationToShow { get; set; }

      /// <summary>
      /// Production type of the document line's own article, copied to the line and to each of its
      /// components so a component can see its parent's type.
      /// </summary>
      public eArticleProductionType parentProductType { get; set; }
		}

		/// <summary>
		/// Created with the page instance, filled by runRpt, then disposed and set to null by
		/// ProcessReport once the output is done.
		/// </summary>
		private ActiveReport rpt = new ActiveReport();
		private ReportMethods ReportMethod = new ReportMethods();
		/// <summary>
		/// Recreated on every Page_Load against the company database; used for document-type
		/// options and validation.
		/// </summary>
		private BFReports bfReports;
		/// <summary>
		/// Report name used to find the layout file, to detect a custom version, and to name the
		/// export and its window.
		/// </summary>
		private string report = "ArticleMovementsHistory";
		/// <summary>
		/// Line for the report's filter summary saying whether only stock-controlled articles are
		/// shown; set by the checkbox handler and again by ProcessReport before runRpt reads it.
		/// </summary>
		private String affectInventoryResource = "";
    /// <summary>
    /// Assigned in runRpt on the report database, so AddArticleValues can only run after runRpt has
    /// set it.
    /// </summary>
    private BFArticle bfArticle;
		/// <summary>
		/// Captured on the request thread before ProcessReport starts, so the worker thread can
		/// attach request details when it logs an exception.
		/// </summary>
		private System.Web.HttpRequest PageRequest;

		/// <summary>
		/// fromDate is inclusive and toDate exclusive: ProcessReport adds one day to the entered
		/// end date, so an end date of the 31st becomes the 1st of the next month and the query
		/// uses "&lt; toDate".
		/// </summary>
		private DateTime fromDate, toDate;
		/// <summary>
		/// Code ranges filled by ProcessReport; a blank box gives 0 as the lower bound and a large
		/// default (999999, 9999 or 9999999) as the upper bound.
		/// </summary>
		private int familyFromCode, familyToCode, subFamilyFromCode, subFamilyToCode, subSubFamilyFromCode, subSubFamilyToCode, warehouseFromCode, warehouseToCode, supplierFromCode, supplierToCode;
		private string articleFromCode = "", articleToCode = "", currencyCode = "";
		private eCurrencyToUse currencyToUse;
		private eShow showIndex;
    private eArticlesShow articlesShow;
    private eArticlesOfTypeMenu articlesOfTypeMenu;

    /// <summary>
    /// Rows in the order AddArticleValues appends them; runRpt clears it before rebuilding and
    /// binds it as the report's data source.
    /// </summary>
    private List<cArticleMovementsHistory> listArticleMovementsHistory = new List<cArticleMovementsHistory>();
		/// <summary>
		/// Running balance per stockKey, in stock units; runRpt clears it before each build so a
		/// new run never continues an old balance.
		/// </summary>
		private Dictionary<string, double> dicStock = new Dictionary<string, double>();
		public override string PageOptionID { get { return "reportFileArticlesMovementsHistory"; } }

		/// <summary>
		/// The Confirm handler is attached here rather than in Page_Load, so it is in place on
		/// every postback before button events are raised; the progress-box script is registered
		/// for the "Confirm" command.
		/// </summary>
		protected override void OnInit(EventArgs e) {
			base.OnInit(e);
			AddCSS(CurrentSession.Style.jQueryMultiSelect);
			AddJS(CurrentSession.Script.JQueryMultiSelect, null);

			this.wucButtonConfirm.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);
			ProgressBox.ProgressMessageBoxJavascriptFunction(this, Resource.GetString("ProgressBoxTitle"), "", "Confirm");
		}

		/// <summary>
		/// On the first request this sets defaults and fills the options; on every request it
		/// registers the text-box help lists, reapplies the Session help-list filters, sets the
		/// currency box state and registers the document-type dropdown script.
		/// </summary>
		protected void Page_Load(object sender, EventArgs e) {
			bfReports = new BFReports(CompanyDatabase, Resource);
			this.wucMessagePanel1.ClearMessage();
			if (!IsPostBack) {
				// BindReport checks the affects-inventory box and runs its handler, so the
				// warehouse range starts as the terminal's service-zone warehouse.
				BindReport();
				this.wucButtonConfirm.InitButton("Confirm", Resource.GetString("Confirm"), wucButton.eType.Normal, wucButton.eState.Enable);
				this.wucButtonCancel.InitButton("Cancel", Resource.GetString("Cancel"), wucButton.eType.Normal, wucButton.eState.Enable);
				this.wucButtonCancel.OnClick = Window.GetCloseScript();

				// The supplier and show-articles rows depend on license options; runRpt only adds
				// their lines to the filter summary when they are visible.
				TRSupplier.Visible = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.EntitiesSuppliers);
				TRArticlesShow.Visible = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ArticlesComposition);

				this.ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToScreen"), ((byte)eReportSendTo.Screen).ToString()));
				// Printing is offered only when the application is not running as SaaS; Screen is
				// the default choice.
				if (Global.ApplicationWorkingModel != eApplicationWorkingModel.SaaS)
					this.ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToPrinter"), ((byte)eReportSendTo.Printer).ToString()));
				this.ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToFile"), ((byte)eReportSendTo.File).ToString()));
				this.ddlSendTo.SelectedValue = ((byte)eReportSendTo.Screen).ToString();

        this.ddlArticlesOfTypeMenu.Items.Add(new ListItem(Resource.GetString("ArticlesOfTypeMenuShowMenu"), ((byte)eArticlesOfTypeMenu.ShowMenu).ToString()));
        this.ddlArticlesOfTypeMenu.Items.Add(new ListItem(Resource.GetString("ArticlesOfTypeMenuShowComponents"), ((byte)eArticlesOfTypeMenu.ShowComponents).ToString()));
        // The menu option defaults to the configured choice; SetSafeDropdownValue receives the
        // list by ref.
        Global.SetSafeDropdownValue(ref ddlArticlesOfTypeMenu, (int)generalConfiguration.ReportPrintArticleMenuContent);

        this.txtFromDate.Focus();
				// Counter that ProcessReport increments on each run and uses in the export and
				// window names, so each run opens its own report window.
				this.ViewState["articleMovementsHistoryWindowID"] = 0;

				//Limpar o filtro dos subfamilia/subsubfamilia para não ficar as opções do cliente anterior
				Session.Remove("FamilyReport.wucHelpListFromSubFamilyCode.CustomQuery");
				Session.Remove("FamilyReport.wucHelpListFromSubFamilyCode.TitleOrResourceID");
				Session.Remove("FamilyReport.wucHelpListToSubFamilyCode.CustomQuery");
				Session.Remove("FamilyReport.wucHelpListToSubFamilyCode.TitleOrResourceID");

				Session.Remove("FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery");
				Session.Remove("FamilyReport.wucHelpListFromSubSubFamilyCode.TitleOrResourceID");
				Session.Remove("FamilyReport.wucHelpListToSubSubFamilyCode.CustomQuery");
				Session.Remove("FamilyReport.wucHelpListToSubSubFamilyCode.TitleOrResourceID");

				// The default period runs from 1 January of the working date's year up to the
				// working date itself.
				DateTime workingDate = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);
				this.txtFromDate.Text = new DateTime(workingDate.Year, 1, 1).ToShortDateString();
				this.txtToDate.Text = workingDate.ToShortDateString();

				// When the company has a custom layout, the second option is preselected; runRpt
				// loads the custom layout when the selected value is 1.
				if (PathTools.HasCustomVersionOfFile(PathTools.eContentType.ReportsFiles, CurrentSession.Company.Number, report)) {
					customReportRow.Visible = true;
					ddlCustomReport.SelectedIndex = 1;
				} else {
					customReportRow.Visible = false;
					ddlCustomReport.SelectedIndex = 0;
				}

				HtmlImage ajaxProgress = (HtmlImage)this.UpdateProgress1.FindControl("AjaxProgress");
				if (ajaxProgress != null)
					ajaxProgress.Src = CurrentSession.Style.ImagesPath + "ajaxload2.gif";

				// The local currency code is stored in ViewState so later postbacks can refill
				// txtCurrencyCode without another query whenever installation values are chosen.
				ViewState["CurrencyCode"] = new BFCurrency(CompanyDatabase).GetCurrencyInfo(generalConfiguration.LocalCurrencyID).CurrencyCode;
				// Called with null arguments so the window size and export row match the default
				// Screen choice.
				ddlSendTo_SelectedIndexChanged(null, null);

				List<eEntityType> documentTypeList = new List<eEntityType>();
				documentTypeList.Add(eEntityType.All);
				// The document-type list includes the All type; the user's choice is validated on
				// Confirm and read by runRpt.
				bfReports.FillDocumentTypesSelectOptions(ddlDocumentType, CurrentSession.CompanyCertificationCountry, documentTypeList, false, true);
			}

			// These registrations sit outside the first-load block, so they run on every request,
			// postbacks included.
			this.RegisterTextboxHelp(txtFromFamilyCode, wucHLFromFamilyCode);
			this.RegisterTextboxHelp(txtToFamilyCode, wucHLToFamilyCode);
			this.RegisterTextboxHelp(txtFromSubFamilyCode, this.wucHelpListFromSubFamilyCode);
			this.RegisterTextboxHelp(txtToSubFamilyCode, this.wucHelpListToSubFamilyCode);
			this.RegisterTextboxHelp(txtFromSubSubFamilyCode, this.wucHelpListFromSubSubFamilyCode);
			this.RegisterTextboxHelp(txtToSubSubFamilyCode, this.wucHelpListToSubSubFamilyCode);
			this.RegisterTextboxHelp(txtArticleFromCode, this.wucArticleHelpListFromCode);
			this.RegisterTextboxHelp(txtArticleToCode, this.wucArticleHelpListToCode);
			this.RegisterTextboxHelp(txtWarehouseFromCode, this.wucWarehouseHelpListFromCode);
			this.RegisterTextboxHelp(txtWarehouseToCode, this.wucWarehouseHelpListToCode);
			this.RegisterTextboxHelp(txtSupplierFromCode, this.wucSupplierHelpListFromCode);
			this.RegisterTextboxHelp(txtSupplierToCode, this.wucSupplierHelpListToCode);
			this.RegisterTextboxHelp(txtCurrencyCode, this.wucCurrencyHelpListCode);

			// Session still holds any help-list queries set by an earlier family or sub-family
			// change, and these calls put them back on the controls; on a first load the keys were
			// just removed, so both calls return early.
			ApplySubFamilyFilter();
			ApplySubSubFamilyFilter();

			// Value 1 lets the user type a currency code; any other value locks the box to the
			// local currency code from ViewState, and runRpt then uses the local currency.
			if (Convert.ToByte(this.ddlCurrencyToUse.SelectedValue) == 1 /* currency */) {
				this.txtCurrencyCode.Enabled = true;
				this.wucCurrencyHelpListCode.Visible = true;
			} else {
				this.txtCurrencyCode.Text = ViewState["CurrencyCode"].ToString();
				this.txtCurrencyCode.Enabled = false;
				this.wucCurrencyHelpListCode.Visible = false;
			}

			OverrideFormKeyEscape(Window.GetCloseScript());

			// Registered through ScriptManager on every request, so the client-side multi-select
			// setup also runs after partial postbacks.
			string ddlDocumentTypeClientName = bfReports.GetDropdownListClientScript(ddlDocumentType);
			ScriptManager.RegisterStartupScript(this, this.GetType(), "documentTypesDropdownInitScript", ddlDocumentTypeClientName, true);
		}

		/// <summary>
		/// Key for dicStock made of the article code and the matrix ID, with 0 for no matrix: code
		/// "A1" with no matrix gives "A1_0", and matrix 7 gives "A1_7". runRpt sorts rows on the
		/// same two values, so each key's rows arrive together.
		/// </summary>
		private string stockKey(cArticleMovementsHistory articleMH) {
			return string.Format("{0}_{1}", articleMH.articleCode, articleMH.articleMatrixID ?? 0);
		}

		/// <summary>
		/// Must be called in date order within each article and matrix, because each call adds this
		/// row's effect to the balance left in dicStock by the previous call. The stock-sign
		/// rewrites come first, then the balance, then the transfer display sign, so the balance
		/// uses the rewritten sign but not the display one.
		/// </summary>
		private void AddArticleValues(cArticleMovementsHistory articleMH) {
			var article = bfArticle.GetArticleInfo(articleMH.articleID);
			string Designation;
			// The quantity is converted to base units: 2 boxes with a unit absolute value of 12
			// give documentQuantity 24, while documentOriginalQuantity keeps 2. The main
			// designation keeps the raw article designation.
			var newArticleMH = new cArticleMovementsHistory {
				articleID = articleMH.articleID,
				articleCode = articleMH.articleCode,
				articleDesignation = bfArticle.GetDesignationForArticleIncludingType(article, articleMH.articleMatrixID, null, null, null, null, "", out Designation),
				articleMainDesignation = articleMH.articleDesignation,
				articleActive = articleMH.articleActive,
				articleStockUnitCode = articleMH.articleStockUnitCode,
				articleStockUnitConversionFactor = articleMH.articleStockUnitConversionFactor,
				articleStockUnitAbsoluteValue = articleMH.articleStockUnitAbsoluteValue,
				articleMatrixID = articleMH.articleMatrixID,
        
				FamilyCode = articleMH.FamilyCode,
				FamilyDesignation = articleMH.FamilyDesignation,
				SubFamilyCode = articleMH.SubFamilyCode,
				SubFamilyDesignation = articleMH.SubFamilyDesignation,
				SubSubFamilyCode = articleMH.SubSubFamilyCode,
				SubSubFamilyDesignation = articleMH.SubSubFamilyDesignation,
                
				articleType = articleMH.articleType,
				documentStockTransactionType = articleMH.documentStockTransactionType,
				documentCode = articleMH.documentCode,
				documentNumber = articleMH.documentNumber,
				documentDate = articleMH.documentDate,
				documentUnitCode = articleMH.documentUnitCode,
				documentUnitConversionFactor = articleMH.documentUnitConversionFactor,
				documentUnitAbsoluteValue = articleMH.documentUnitAbsoluteValue,
				documentClosed = articleMH.documentClosed,
				documentUnitaryPriceWithoutTaxesAfterDiscounts = articleMH.documentUnitaryPriceWithoutTaxesAfterDiscounts,
				documentOriginalQuantity = articleMH.documentQuantity,
				documentQuantity = articleMH.documentQuantity * articleMH.documentUnitAbsoluteValue,
				entityCode = articleMH.entityCode,
				documentSetStockOnSource = articleMH.documentSetStockOnSource,
				documentSetStockOnTarget = articleMH.documentSetStockOnTarget,
				IsInventory = articleMH.IsInventory,
                IsComponent = articleMH.IsComponent,
				InternalType = articleMH.InternalType,
				sourceWareHouseCode = articleMH.sourceWareHouseCode,
				sourceWareHouseDesignationToShow = articleMH.sourceWareHouseDesignationToShow,
				targetWareHouseCode = articleMH.targetWareHouseCode,
				targetWareHouseDesignationToShow = articleMH.targetWareHouseDesignationToShow,
                transactionType = articleMH.transactionType,
                parentProductType = articleMH.parentProductType
        };

        // Composition view only. On a production document (type 3), a component row takes the sign
        // opposite to the line's, so the parent and its components move stock in opposite
        // directions.
        if (this.articlesShow == eArticlesShow.Composition) {
          if (articleMH.transactionType == 3 /* Produção */) {
            if (articleMH.IsComponent) {
              if (articleMH.documentStockTransactionType == "+")
                newArticleMH.documentStockTransactionType = "-";
              else if (articleMH.documentStockTransactionType == "-")
                newArticleMH.documentStockTransactionType = "+";
            }
          } else {
            // Outside production documents, components of an article of type 4 with production
            // type 1, any type 4 article with production type 0, and components whose parent has
            // the Fabrication type all get "=", so they are listed without changing the balance.
            if (articleMH.productionType == 1 /* Desdobramento */ && articleMH.articleType == 4 /* Produção */) {
              if (articleMH.IsComponent) {
                newArticleMH.documentStockTransactionType = "=";
              }
            } else if (articleMH.productionType == 0 /* Fabrico */ && articleMH.articleType == 4 /* Produção */)
              newArticleMH.documentStockTransactionType = "=";
            else if (articleMH.IsComponent && articleMH.parentProductType == eArticleProductionType.Fabrication) {
              newArticleMH.documentStockTransactionType = "=";
            }
          }
        }

				// A production document that is not closed is listed with "=", leaving the balance
				// untouched, in both the article and the composition view.
				if (!articleMH.documentClosed && articleMH.transactionType == 3 /* Produção */)
					newArticleMH.documentStockTransactionType = "=";

			// A stock unit with absolute value 0 skips the balance step entirely, which avoids
			// dividing by zero; such rows keep Stock 0 and leave dicStock unchanged.
			if (newArticleMH.articleStockUnitAbsoluteValue != 0) {
				bool multiCellByCell = false;
				double tempStock = 0;

				// Source side: "+" adds and "-" subtracts the converted quantity, and "*" marks a
				// count that replaces the balance. An inventory "+" of -5 becomes a "-" of 5,
				// giving tempStock -5.
				if (newArticleMH.documentSetStockOnSource) {
					if (newArticleMH.documentStockTransactionType == "+") {
						if (newArticleMH.IsInventory && newArticleMH.documentQuantity < 0) {
							newArticleMH.documentStockTransactionType = "-";
							newArticleMH.documentQuantity = newArticleMH.documentQuantity * -1;
							newArticleMH.documentOriginalQuantity = newArticleMH.documentQuantity;
							tempStock = tempStock - newArticleMH.documentQuantity;
						} else {
							tempStock = tempStock + newArticleMH.documentQuantity;
						}
					} else if (newArticleMH.documentStockTransactionType == "-")
						tempStock = tempStock - newArticleMH.documentQuantity;
					else if (newArticleMH.documentStockTransactionType == "*") {
						multiCellByCell = true;
						tempStock = newArticleMH.documentQuantity;
					}
				}
				// Target side works the other way round, so a transfer with both warehouses in
				// range cancels out: "-" 10 gives -10 at the source and +10 at the target, a net
				// change of 0.
				if (newArticleMH.documentSetStockOnTarget) {
					if (newArticleMH.documentStockTransactionType == "+") {
						tempStock = tempStock - newArticleMH.documentQuantity;
					} else if (newArticleMH.documentStockTransactionType == "-") {
						tempStock = tempStock + newArticleMH.documentQuantity;
					}
				}

				// A missing key starts at 0; TryGetValue leaves stockTemp at 0 in that case as
				// well.
				double stockTemp = 0;
				if (!dicStock.TryGetValue(stockKey(articleMH), out stockTemp)) {
					dicStock.Add(stockKey(articleMH), 0);
				}

				// Base units are turned into stock units: +24 base units with a stock unit
				// absolute value of 12 adds 2 to the balance.
				if (!multiCellByCell) {
					stockTemp = stockTemp + tempStock / newArticleMH.articleStockUnitAbsoluteValue;
				} else {
					// A "*" row discards the previous balance and sets it to the counted quantity
					// in stock units.
					stockTemp = tempStock / newArticleMH.articleStockUnitAbsoluteValue;
				}
				dicStock[stockKey(articleMH)] = stockTemp;
				newArticleMH.Stock = stockTemp;
			}

			// Runs after the balance step, so it changes only the sign shown. A transfer counted
			// on both sides shows "=", and one counted only on the target shows the opposite sign,
			// as seen from the target warehouse.
			if (newArticleMH.transactionType == 2 /* Transferência */) {
				if (newArticleMH.documentSetStockOnSource && newArticleMH.documentSetStockOnTarget) {
					newArticleMH.documentStockTransactionType = "=";
				} else if (newArticleMH.documentSetStockOnTarget) {
					if (newArticleMH.documentStockTransactionType == "+") {
						newArticleMH.documentStockTransactionType = "-";
					} else if (newArticleMH.documentStockTransactionType == "-") {
						newArticleMH.documentStockTransactionType = "+";
					}
				}
			}

			// Rows are appended in call order, which is the order the report lists them in.
			listArticleMovementsHistory.Add(newArticleMH);
		}

		/// <summary>
		/// Lists the stock movements of the articles of the page's choices in the chosen period,
		/// document types and warehouses (with the components of compositions when the page asks
		/// for them), article by article in date order so that AddArticleValues keeps each
		/// article's running balance, and runs the report into rpt; the caller prints or exports it.
		/// </summary>
		private void runRpt(DorneTiaDataContext reportCompanyDatabase) {
			// Stored in the field because AddArticleValues uses it later for designations.
			bfArticle = new BFArticle(reportCompanyDatabase, generalConfiguration);
			BFCalculation bfCalculation = new BFCalculation(reportCompanyDatabase, generalConfiguration);
			BFCurrency bfCurrency = new BFCurrency(reportCompanyDatabase);
			BFDocument bfDocument = new BFDocument(reportCompanyDatabase, generalConfiguration);
			DorneTia.Currency localCurrency = bfCurrency.GetCurrencyInfo(generalConfiguration.LocalCurrencyID);
			// Installation values use the local currency; otherwise the code typed on the page is
			// looked up.
			DorneTia.Currency reportCurrency = currencyToUse == eCurrencyToUse.InstallationValues ? localCurrency : bfCurrency.GetCurrencyFromCode(currencyCode);
			// Defaults to the "both" wording and is replaced only for the Active and Inactive
			// choices.
			string showDescr = Resource.GetString("ReportBothShow");

			// The articles that pass the page's article choices, with their stock unit.
			var articlesQuery = from article in reportCompanyDatabase.Articles
			                    join stockUnit in reportCompanyDatabase.Units on article.StockUnitID equals stockUnit.ID
			                    where string.Compare(article.ArticleCode, articleFromCode) >= 0 && string.Compare(article.ArticleCode, articleToCode) <= 0 &&
			                          article.Family.FamilyCode >= familyFromCode && article.Family.FamilyCode <= familyToCode
			                    select new { article, stockUnit };
			// The sub-family condition requires a non-null SubFamily, so it is applied only when
			// the range differs from the default 0 to 999999; with the defaults, articles without
			// a sub-family stay in.
			if (subFamilyFromCode != 0 || subFamilyToCode != 999999)
				articlesQuery = articlesQuery.Where(a => a.article.SubFamily != null && a.article.SubFamily.Code >= subFamilyFromCode && a.article.SubFamily.Code <= subFamilyToCode);
			// Same rule for sub-sub-families: the null-excluding condition is added only when the
			// default range has been changed.
			if (subSubFamilyFromCode != 0 || subSubFamilyToCode != 999999)
				articlesQuery = articlesQuery.Where(a => a.article.SubSubFamily != null && a.article.SubSubFamily.Code >= subSubFamilyFromCode && a.article.SubSubFamily.Code <= subSubFamilyToCode);
			// An article passes when one of its preferred entities has a code in range; with the
			// default range the condition is skipped, so articles without a preferred supplier are
			// kept.
			if (supplierFromCode != 0 || supplierToCode != 9999999)
				articlesQuery = articlesQuery.Where(a => a.article.ArticleEntities.Any(ae => ae.IsPreferedEntity && ae.Entity.Code >= supplierFromCode && ae.Entity.Code <= supplierToCode));
			// Only articles with stock control pass when the affects-inventory box is checked.
			if (cbArticleAffectsInventory.Checked)
				articlesQuery = articlesQuery.Where(a => a.article.ShouldDoStockControl != 0);
			// Any other show choice adds no condition on IsActive.
			switch (showIndex) {
				case eShow.Active:
					articlesQuery = articlesQuery.Where(a => a.article.IsActive);
					showDescr = Resource.GetString("ReportActiveShow");
					break;
				case eShow.Inactive:
					articlesQuery = articlesQuery.Where(a => !a.article.IsActive);
					showDescr = Resource.GetString("ReportInActiveShow");
					break;
			}
			// The article filters take effect through this dictionary: later, each row whose
			// article ID is not a key is dropped, whether it comes from a line or from a
			// component.
			var articles = articlesQuery.Select(a => new {
				a.article.ID,
				a.article.ArticleCode,
				a.article.Designation,
				a.article.ArticleType,
				a.article.ProductionType,
				a.article.IsActive,
				a.article.Family.FamilyCode,
				FamilyDesignation = a.article.Family.Designation,
				SubFamilyCode = a.article.SubFamily == null ? 0 : a.article.SubFamily.Code,
				SubFamilyDesignation = a.article.SubFamily == null ? "" : a.article.SubFamily.Designation,
				SubSubFamilyCode = a.article.SubSubFamily == null ? 0 : a.article.SubSubFamily.Code,
				SubSubFamilyDesignation = a.article.SubSubFamily == null ? "" : a.article.SubSubFamily.Designation,
				a.stockUnit.UnitCode,
				a.stockUnit.ConversionFactor,
				a.stockUnit.AbsoluteValue
			}).ToList().ToDictionary(a => a.ID);

			// Every warehouse is loaded into memory once, so lines can be matched by ID and rows
			// by warehouse code without further queries.
			Dictionary<int, DorneTia.Warehouse> warehouses = reportCompanyDatabase.Warehouses.ToList().ToDictionary(w => w.ID);

			// The stock-moving lines of the period of the chosen document types.
			(List<string> valuesList, bool isAllSelected) selectedDocumentTypeCodes = bfReports.GetSelectedOptions(ddlDocumentType, false);
			// Deleted lines and lines with a null or empty stock transaction type are excluded;
			// the dates use an inclusive start and an exclusive end.
			var detailsQuery = reportCompanyDatabase.ViewReportDocumentDetails
				.Where(vrdd => vrdd.DocumentDate >= fromDate && vrdd.DocumentDate < toDate && vrdd.IsDeleted == false &&
				               vrdd.StockTransactionType != null && vrdd.StockTransactionType != "" &&
				               selectedDocumentTypeCodes.valuesList.Contains(vrdd.DocumentTypeCode));
			// Menus are shown either as the menu article or as its components, never both.
			if (articlesOfTypeMenu == eArticlesOfTypeMenu.ShowMenu)
				detailsQuery = detailsQuery.Where(vrdd => vrdd.DocumentDetailInternalType != (byte)eDocumentDetailInternalType.MenuComponent);
			else
				detailsQuery = detailsQuery.Where(vrdd => vrdd.DocumentDetailInternalType != (byte)eDocumentDetailInternalType.MenuArticle);
			// Lines come in date, document and line order. The later OrderBy on article is stable,
			// so this order survives within each article and sets the order in which the balance
			// builds up.
			var details = detailsQuery.OrderBy(vrdd => vrdd.DocumentDate).ThenBy(vrdd => vrdd.DocumentHeaderID).ThenBy(vrdd => vrdd.SortOrder).ToList();

			// Outside the composition view this list is empty, so the lookup is empty and no
			// component rows are made.
			List<int> compositionDetailIDs = articlesShow == eArticlesShow.Composition ? details.Where(d => d.ArticleType == (byte)eArticleType.Composition).Select(d => d.DocumentDetailID).ToList() : new List<int>();
			// Only top-level components are loaded. An ILookup yields an empty sequence for a
			// missing key, so lines that are not compositions simply add no components.
			ILookup<int, DocumentDetailComposition> components = reportCompanyDatabase.DocumentDetailCompositions
				.Where(ddc => compositionDetailIDs.Contains(ddc.DocumentDetailID) && ddc.ParentDocumentDetailCompositionID == null).ToList()
				.ToLookup(ddc => ddc.DocumentDetailID);

			List<cArticleMovementsHistory> movements = new List<cArticleMovementsHistory>();
			// Each line yields up to one row for itself plus one per component; rows whose article
			// was filtered out or whose warehouses are outside the range are dropped below.
			foreach (var detail in details) {
				DorneTia.Currency documentCurrency = bfCurrency.GetCurrencyInfo(detail.DocumentCurrencyID);
				string documentNumber = bfDocument.GetDocumentNumberInVisualFormat(CurrentSession.CompanyCertificationCountry, (eEntityType)detail.EntityType, detail.DocumentTypeID, detail.DocumentNumber, detail.DocumentNumberPartNumber, detail.DocumentNumberPartSerial, detail.DocumentYear, detail.SourceWarehouseID, detail.DocumentSerialID, detail.DocumentTypeSAFTCode, detail.TerminalConfigurationID);
				// Null when the line names no target warehouse; it is shared by the line's row and
				// by all its component rows.
				DorneTia.Warehouse targetWarehouse = detail.TargetWarehouseID == null ? null : warehouses[detail.TargetWarehouseID.Value];
				// Production type of the line's own article, or 0 when that article did not pass
				// the filters; it becomes parentProductType on every row of this line.
				byte parentProductionType = articles.ContainsKey(detail.ArticleID) ? articles[detail.ArticleID].ProductionType : (byte)0;

				// The line itself, then (in composition view) one line per component, each moving the
				// component's own stock in the component's warehouse.
				List<cArticleMovementsHistory> lineMovements = new List<cArticleMovementsHistory>();
				// The line-level source warehouse code takes precedence over the header-level one;
				// the price is converted from the document currency to the report currency.
				lineMovements.Add(new cArticleMovementsHistory {
					DocumentDetailID = detail.DocumentDetailID,
					articleID = detail.ArticleID,
					articleMatrixID = detail.ArticleMatrixID,
					documentUnitCode = detail.UnitCode ?? "",
					documentUnitConversionFactor = detail.UnitConversionFactor,
					documentUnitAbsoluteValue = detail.UnitAbsoluteValue,
					documentQuantity = detail.Quantity,
					documentUnitaryPriceWithoutTaxesAfterDiscounts = bfCalculation.ConvertCurrency(documentCurrency, detail.UnitaryPriceWithoutTaxesAfterDiscounts, reportCurrency, eCurrencyRoundType.Document, eCurrencyPriceType.Sale, detail.TriangulationCurrencyPrice, detail.TriangulationCurrencyPrice),
					sourceWareHouseCode = detail.DocumentDetailSourceWarehouseCode ?? detail.WarehouseSourceCode,
					InternalType = (eDocumentDetailInternalType)detail.DocumentDetailInternalType,
					IsComponent = false
				});
				// A component's quantity is its per-unit quantity times the parent's total: 2 per
				// unit with a parent total of 5 gives 10. Components have no matrix, so their
				// balance key ends in "_0".
				foreach (DocumentDetailComposition component in components[detail.DocumentDetailID]) {
					lineMovements.Add(new cArticleMovementsHistory {
						DocumentDetailID = detail.DocumentDetailID,
						articleID = component.ArticleComponentID,
						articleMatrixID = null,
						documentUnitCode = component.Unit.UnitCode,
						documentUnitConversionFactor = component.Unit.ConversionFactor,
						documentUnitAbsoluteValue = component.UnitAbsoluteValue,
						documentQuantity = component.Quantity * component.ParentTotalQuantity,
						documentUnitaryPriceWithoutTaxesAfterDiscounts = bfCalculation.ConvertCurrency(documentCurrency, component.UnitaryPriceWithoutTaxes, reportCurrency, eCurrencyRoundType.Document, eCurrencyPriceType.Sale, detail.TriangulationCurrencyPrice, detail.TriangulationCurrencyPrice),
						sourceWareHouseCode = warehouses[component.SourceWarehouseID].WarehouseCode,
						InternalType = (eDocumentDetailInternalType)detail.DocumentDetailInternalType,
						IsComponent = true
					});
				}

				// A component row is kept whenever its own article passes the filters, even if the
				// parent article was filtered out.
				foreach (cArticleMovementsHistory movement in lineMovements) {
					if (!articles.ContainsKey(movement.articleID))
						continue;
					var article = articles[movement.articleID];
					// A line counts for the chosen warehouses through its source warehouse, and a
					// transfer also through its target warehouse.
					movement.documentSetStockOnSource = movement.sourceWareHouseCode >= warehouseFromCode && movement.sourceWareHouseCode <= warehouseToCode;
					movement.documentSetStockOnTarget = detail.TransactionType == (byte)eTransactionType.Transfer && targetWarehouse != null &&
					                                    targetWarehouse.WarehouseCode >= warehouseFromCode && targetWarehouse.WarehouseCode <= warehouseToCode;
					// Rows affecting neither side of the range are dropped before any further work
					// is done on them.
					if (!movement.documentSetStockOnSource && !movement.documentSetStockOnTarget)
						continue;

					// The row holds only a warehouse code, so the warehouse is found by code among
					// the loaded warehouses.
					DorneTia.Warehouse sourceWarehouse = warehouses.Values.First(w => w.WarehouseCode == movement.sourceWareHouseCode);
					movement.sourceWareHouseDesignationToShow = sourceWarehouse.WarehouseCode + " - " + sourceWarehouse.Designation;
					if (targetWarehouse != null) {
						movement.targetWareHouseCode = targetWarehouse.WarehouseCode;
						movement.targetWareHouseDesignationToShow = targetWarehouse.WarehouseCode + " - " + targetWarehouse.Designation;
					}
					movement.articleCode = article.ArticleCode;
					movement.articleDesignation = article.Designation;
					movement.articleType = article.ArticleType;
					movement.productionType = article.ProductionType;
					movement.parentProductType = (eArticleProductionType)parentProductionType;
					movement.articleActive = article.IsActive;
					movement.articleStockUnitCode = article.UnitCode;
					movement.articleStockUnitConversionFactor = article.ConversionFactor;
					movement.articleStockUnitAbsoluteValue = article.AbsoluteValue;
					movement.FamilyCode = article.FamilyCode;
					movement.FamilyDesignation = article.FamilyDesignation;
					movement.SubFamilyCode = article.SubFamilyCode;
					movement.SubFamilyDesignation = article.SubFamilyDesignation;
					movement.SubSubFamilyCode = article.SubSubFamilyCode;
					movement.SubSubFamilyDesignation = article.SubSubFamilyDesignation;
					movement.transactionType = detail.TransactionType;
					// Raw sign from the line; AddArticleValues may rewrite it for compositions,
					// production, inventory and transfers.
					movement.documentStockTransactionType = detail.StockTransactionType;
					movement.documentCode = detail.DocumentTypeCode;
					movement.documentNumber = documentNumber;
					movement.documentDate = detail.DocumentDate;
					movement.documentClosed = detail.IsClosed;
					// Lines without an entity show entity code 0.
					movement.entityCode = detail.EntityCode ?? 0;
					// A stock regularisation is a stock movement that names no target warehouse.
					movement.IsInventory = detail.TransactionType == (byte)eTransactionType.Inventory && detail.TargetWarehouseID == null;
					movements.Add(movement);
				}
			}

			// Article by article (and matrix variant), in date order, so that the running balance
			// of each article builds up in dicStock.
			listArticleMovementsHistory.Clear();
			dicStock.Clear();
			// The sort keys match stockKey, and the stable sort keeps each key's rows in date
			// order, as AddArticleValues needs.
			foreach (cArticleMovementsHistory movement in movements.OrderBy(m => m.articleCode).ThenBy(m => m.articleMatrixID ?? 0))
				AddArticleValues(movement);

			// The custom layout is used when the custom-report dropdown value is 1.
			ReportMethod.LoadLayout(rpt, PathTools.GetFullReportName(PathTools.eContentType.ReportsFiles, CurrentSession.Company.Number, report, Convert.ToByte(ddlCustomReport.SelectedValue) == 1));
			rpt.Document.Printer.PrinterName = "";
			rpt.DataSource = listArticleMovementsHistory;
			rpt.Restart();

			ResourceTools.SetResource(Resource, rpt);
			ReportMethod.SetReportLabelContent(rpt, "lblHeader", CurrentSession.Company.ComercialDesignation);
			ReportMethod.SetReportLabelContent(rpt, "lblDateTime", DateTime.Now.ToString());
			// Quantities use the configured number of decimals, and values use the decimals of the
			// report currency.
			ReportMethod.SetReportLabelContent(rpt, "lblQuantityFormat", Global.GetQuantityStringFormat(generalConfiguration.QuantityNumberOfDecimals));
			ReportMethod.SetReportLabelContent(rpt, "lblValueFormat", Global.GetValueStringFormat(reportCurrency.DocumentDecimals));

			// The filter summary printed on the report; the end date shown is toDate minus one day
			// because toDate is exclusive.
			ReportMethod.ClearDynamicQuery();
			ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromArticleMovementsHistoryDate") + " " + fromDate.ToShortDateString() + " " + Resource.GetString("ReportToArticleMovementsHistory") + " " + toDate.AddDays(-1).ToShortDateString());
			ReportMethod.AddDynamicQuery(Resource.GetString("ReportFamily") + ": " + familyFromCode + " - " + familyToCode);
			ReportMethod.AddDynamicQuery(Resource.GetString("ReportSubFamily") + ": " + subFamilyFromCode + " - " + subFamilyToCode);
			ReportMethod.AddDynamicQuery(Resource.GetString("ReportSubSubFamily") + ": " + subSubFamilyFromCode + " - " + subSubFamilyToCode);
			ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromArticle") + " " + articleFromCode + " " + Resource.GetString("ReportToArticle") + " " + articleToCode);
			ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromWarehouseCode") + " " + warehouseFromCode + " " + Resource.GetString("ReportToWarehouse") + " " + warehouseToCode);
			// The supplier and show-articles lines appear only when their license-dependent rows
			// are visible.
			if (TRSupplier.Visible)
				ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromSupplier") + " " + supplierFromCode + " " + Resource.GetString("ReportToSupplier") + " " + supplierToCode);
			ReportMethod.AddDynamicQuery(Resource.GetString("ReportDocumentTypes") + ": " + (selectedDocumentTypeCodes.isAllSelected ? Resource.GetString("ReportDropdownSelectAll") : string.Join(", ", selectedDocumentTypeCodes.valuesList)));
			ReportMethod.AddDynamicQuery(Resource.GetString("ReportCurrency") + ": " + reportCurrency.CurrencyCode);
			if (TRArticlesShow.Visible)
				ReportMethod.AddDynamicQuery(Resource.GetString("ReportShowArticles") + ": " + (articlesShow == eArticlesShow.Composition ? Resource.GetString("ReportArticlesComposition") : Resource.GetString("ReportArticles")));
			ReportMethod.AddDynamicQuery(Resource.GetString("ReportArticlesOfTypeMenu") + " : " + (articlesOfTypeMenu == eArticlesOfTypeMenu.ShowMenu ? Resource.GetString("ArticlesOfTypeMenuShowMenu") : Resource.GetString("ArticlesOfTypeMenuShowComponents")));
			// Filled by ProcessReport just before this method runs.
			ReportMethod.AddDynamicQuery(affectInventoryResource);
			ReportMethod.AddDynamicQuery(String.Format("{0}: {1}", Resource.GetString("ReportShow"), showDescr));
			// Adds a note to the report when the data came from the read-only database.
			if (IsReadOnlyDatabase(reportCompanyDatabase))
				ReportMethod.AddDynamicQuery(Resource.GetString("ReportUsingReadOnlyDatabase"));
			ReportMethod.ApplyDynamicQuery(rpt);

			rpt.Run(false);
		}

		/// <summary>
		/// Only the "Confirm" command is handled. It checks the document-type selection, and when
		/// the affects-inventory box is checked it also needs a positive whole warehouse number, so
		/// "0" or "abc" show a warning. It then shows the progress box and runs ProcessReport on a
		/// new thread.
		/// </summary>
		private void wucButton_OnCommand(string command, string argument) {
			if (command == "Confirm") {
				if (!this.bfReports.SelectionIsValid(ddlDocumentType, cvDocumentTypes))
					return;

				if (cbArticleAffectsInventory.Checked) {
					int warehouseNr = 0;
					if (!int.TryParse(txtWarehouseFromCode.Text, out warehouseNr) || warehouseNr <= 0) {
						rvWarehouseFromCode.IsValid = false;
						this.wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, this.Resource.GetString("MessageTitleAttention"), this.Resource.GetString("ValidationGeneralMessage"), false);
						return;
					}
				}

				ScriptManager.RegisterStartupScript(this, this.GetType(), "ProgressBox", string.Format(ProgressBox.GetMessageBoxProgressScript(this, ""), command), true);
				// The request is captured here, on the request thread, before the worker starts.
				this.PageRequest = this.Page.Request;
				Global.CallMethodInANewThread(new System.Threading.ThreadStart(ProcessReport));
			}
		}

		/// <summary>
		/// Reports two progress steps (preparing, then printing). It reads every filter from the
		/// controls into fields before runRpt uses them, and errors from the run or the output are
		/// logged and shown in the progress box rather than thrown.
		/// </summary>
		private void ProcessReport() {
			string closeScript = "";

			ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, 2, 0, Resource.GetString("ReportProgressBoxPreparing"), false, true);

			// With the affects-inventory box checked, the range is narrowed to the single From
			// warehouse.
			if (cbArticleAffectsInventory.Checked) {
				txtWarehouseToCode.Text = txtWarehouseFromCode.Text;
				affectInventoryResource = Resource.GetString("ReportArticleAffectsInventory") + ": " + Resource.GetString("ReportYes");
			} else
				affectInventoryResource = Resource.GetString("ReportArticleAffectsInventory") + ": " + Resource.GetString("ReportNo");

			this.fromDate = WebUIBaseDefinitions.ConvertToDateTime(txtFromDate.Text, SqlDateTime.MinValue.Value).Value;
			// A blank end date falls back to SqlDateTime.MaxValue minus one day; the AddDays(1)
			// that follows then stays within DateTime's range.
			this.toDate = WebUIBaseDefinitions.ConvertToDateTime(txtToDate.Text, SqlDateTime.MaxValue.Value.AddDays(-1)).Value.AddDays(1);

			this.familyFromCode = string.IsNullOrEmpty(txtFromFamilyCode.Text) ? Convert.ToInt32("0") : Convert.ToInt32(txtFromFamilyCode.Text);
			this.familyToCode = string.IsNullOrEmpty(txtToFamilyCode.Text) ? Convert.ToInt32("999999") : Convert.ToInt32(txtToFamilyCode.Text);

			this.subFamilyFromCode = string.IsNullOrEmpty(txtFromSubFamilyCode.Text) ? Convert.ToInt32("0") : Convert.ToInt32(txtFromSubFamilyCode.Text);
			this.subFamilyToCode = string.IsNullOrEmpty(txtToSubFamilyCode.Text) ? Convert.ToInt32("999999") : Convert.ToInt32(txtToSubFamilyCode.Text);

			this.subSubFamilyFromCode = string.IsNullOrEmpty(txtFromSubSubFamilyCode.Text) ? Convert.ToInt32("0") : Convert.ToInt32(txtFromSubSubFamilyCode.Text);
			this.subSubFamilyToCode = string.IsNullOrEmpty(txtToSubSubFamilyCode.Text) ? Convert.ToInt32("999999") : Convert.ToInt32(txtToSubSubFamilyCode.Text);

			this.articleFromCode = this.txtArticleFromCode.Text;
			// A blank From article code is the empty string, which sorts before every code, and a
			// blank To code gets a long run of "Z" characters.
			this.articleToCode = string.IsNullOrEmpty(txtArticleToCode.Text) ? "ZZZZZZZZZZZZZZZZZZZZZ" : txtArticleToCode.Text;

			this.warehouseFromCode = string.IsNullOrEmpty(txtWarehouseFromCode.Text) ? Convert.ToInt32("0") : Convert.ToInt32(txtWarehouseFromCode.Text);
			this.warehouseToCode = string.IsNullOrEmpty(txtWarehouseToCode.Text) ? Convert.ToInt32("9999") : Convert.ToInt32(txtWarehouseToCode.Text);

			this.supplierFromCode = string.IsNullOrEmpty(txtSupplierFromCode.Text) ? Convert.ToInt32("0") : Convert.ToInt32(txtSupplierFromCode.Text);
			this.supplierToCode = string.IsNullOrEmpty(txtSupplierToCode.Text) ? Convert.ToInt32("9999999") : Convert.ToInt32(txtSupplierToCode.Text);

			this.currencyToUse = (eCurrencyToUse)Convert.ToByte(ddlCurrencyToUse.SelectedValue);
			this.currencyCode = string.IsNullOrEmpty(txtCurrencyCode.Text) ? "ZZZ" : txtCurrencyCode.Text;

			this.showIndex = (eShow)Convert.ToByte(this.ddlShow.SelectedValue);
      this.articlesShow = (eArticlesShow)Convert.ToByte(this.ddlArticlesShow.SelectedValue);
      this.articlesOfTypeMenu = (eArticlesOfTypeMenu)Convert.ToByte(this.ddlArticlesOfTypeMenu.SelectedValue);
			// A new window ID for each run, so the export and its report window do not reuse the
			// previous run's names.
			this.ViewState["articleMovementsHistoryWindowID"] = (int)this.ViewState["articleMovementsHistoryWindowID"] + 1;

      // The read-only database is chosen by the last day of the period, which is toDate minus one
      // day.
      DorneTiaDataContext db = GetReadOnlyDatabase(toDate.AddDays(-1));
			Exception ex = null;
			// Errors from runRpt are kept here so the progress box can show an error instead of
			// staying in the running state.
			try {
				runRpt(db);
			} catch (Exception e) {
				ex = e;
			}

			ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, 2, 1, Resource.GetString("ReportProgressBoxPrinting"), false, true);

			if (ex == null) {
				Exception reportEx = null;
				// Printer output goes to the terminal's report printer; every other choice is
				// exported, and a successful export produces a script that opens the report
				// window.
				if (Convert.ToByte(ddlSendTo.SelectedValue) == (byte)eReportSendTo.Printer)
					reportEx = ReportMethod.printRpt(rpt, CurrentSession.TerminalConfiguration.PrinterReports);
				else {
					reportEx = ReportMethod.exportRpt(CurrentSession.Company, CurrentSession.TerminalConfiguration, CurrentSession.Path, (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue), (eDocumentFormat)Convert.ToByte(ddlDocType.SelectedValue), CurrentSession.TerminalConfiguration.DefaultZoomReports, rpt, report, CurrentSession.TerminalConfiguration.Code, (int)this.ViewState["articleMovementsHistoryWindowID"]);
					if (reportEx == null)
						closeScript = cWindow.CleanOpenWindowScript(ReportMethod.GetOpenReportWindowScript(this, "ViewReport" + report + this.ViewState["articleMovementsHistoryWindowID"], "|ArticleMovementsHistoryReport", ReportMethod.FullHTTPExportFilename, false));
				}

				// The report and helpers are released after the output, whether it succeeded or
				// failed; this instance cannot run the report again afterwards.
				rpt.Dispose();
				rpt = null;
				ReportMethod = null;

				if (reportEx != null) {
					this.LogTools.Add(LogTools.eType.FatalError, reportEx.Message, Global.GetFormatedException(reportEx, PageRequest));
					ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Error, -1, -1, Convert.ToByte(ddlSendTo.SelectedValue) == (byte)eReportSendTo.Printer ? Resource.GetString("ReportErrorPrinting") : Resource.GetString("ReportErrorRunning"), false, false);
					return;
				}
			} else {
				this.LogTools.Add(LogTools.eType.FatalError, ex.Message, Global.GetFormatedException(ex, PageRequest));
				ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Error, -1, -1, Resource.GetString("ReportErrorRunning"), false, false);
				return;
			}

			// Step 2 of 2: either run the window-opening script and close the box, or just close
			// it.
			if (!string.IsNullOrEmpty(closeScript)) {
				ProgressBox.SetInfo(this.Page, ProgressBox.eStates.ExecuteScriptAndClose, 2, 2, "", false, false, closeScript);
			} else {
				ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Close, 2, 2, "", false, false, "");
			}
		}

		/// <summary>
		/// The From family is copied into the To box, so typing one code selects a single family,
		/// which is what ChangedFamilyFilter needs to enable the sub-family boxes.
		/// </summary>
		protected void txtFromFamilyCode_TextChanged(object sender, EventArgs e) {
			this.txtToFamilyCode.Text = this.txtFromFamilyCode.Text;
			ChangedFamilyFilter();
			txtToFamilyCode.Focus();
		}

		protected void txtToFamilyCode_TextChanged(object sender, EventArgs e) {
			ChangedFamilyFilter();
			if (this.txtFromSubFamilyCode.Enabled)
				txtToFamilyCode.Focus();
		}

		/// <summary>
		/// Enables the sub-family boxes only when the From and To family texts are equal and match
		/// a family, comparing the code's text form, so "05" does not find family 5. It clears both
		/// lower filter levels, disables the sub-sub-family boxes, and stores the help-list queries
		/// for that family in Session.
		/// </summary>
		private void ChangedFamilyFilter() {
			DorneTia.Family family = null;
			if (this.txtFromFamilyCode.Text.Length > 0 && this.txtFromFamilyCode.Text == this.txtToFamilyCode.Text) {
				var families = CompanyDatabase.Families.Where(f => f.FamilyCode.ToString() == txtFromFamilyCode.Text);
				if (families.Any())
					family = families.First();
			}
			this.txtFromSubFamilyCode.Enabled = family != null;
			this.wucHelpListFromSubFamilyCode.Visible = family != null;

			this.txtToSubFamilyCode.Enabled = family != null;
			this.wucHelpListToSubFamilyCode.Visible = family != null;

			this.txtFromSubFamilyCode.Text = "";
			this.txtToSubFamilyCode.Text = "";

			this.txtFromSubSubFamilyCode.Text = "";
			this.txtToSubSubFamilyCode.Text = "";

			this.txtFromSubSubFamilyCode.Enabled = false;
			this.wucHelpListFromSubSubFamilyCode.Visible = false;

			this.txtToSubSubFamilyCode.Enabled = false;
			this.wucHelpListToSubSubFamilyCode.Visible = false;

			if (family != null) {
				Session["FamilyReport.wucHelpListFromSubFamilyCode.CustomQuery"] = string.Format("FamilyID={0}", family.ID);
				Session["FamilyReport.wucHelpListFromSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString("ReportFamilyFilterFromSubFamilyCodeHelp", family.Designation);

				Session["FamilyReport.wucHelpListToSubFamilyCode.CustomQuery"] = string.Format("FamilyID={0}", family.ID);
				Session["FamilyReport.wucHelpListToSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString("ReportFamilyFilterToSubFamilyCodeHelp", family.Designation);
				ApplySubFamilyFilter();
			}
		}

		/// <summary>
		/// Checks only the From query key, relying on all four Session keys being set together as
		/// ChangedFamilyFilter does; it copies the query and title onto both help lists and
		/// refreshes them.
		/// </summary>
		private void ApplySubFamilyFilter() {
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
		/// Copies the From sub-family into the To box, so that one code selects a single sub-family
		/// and can enable the sub-sub-family boxes.
		/// </summary>
		protected void txtFromSubFamilyCode_TextChanged(object sender, EventArgs e) {
			this.txtToSubFamilyCode.Text = this.txtFromSubFamilyCode.Text;
			ChangedSubFamilyFilter();
			txtToSubFamilyCode.Focus();
		}

		protected void txtToSubFamilyCode_TextChanged(object sender, EventArgs e) {
			ChangedSubFamilyFilter();
			if (this.txtFromSubFamilyCode.Enabled)
				txtToFamilyCode.Focus();
		}

		/// <summary>
		/// The family is looked up from the From family text alone; the sub-family must belong to
		/// it and match both sub-family texts before the sub-sub-family boxes are enabled and their
		/// Session queries stored.
		/// </summary>
		private void ChangedSubFamilyFilter() {
			DorneTia.Family family = null;
			var families = CompanyDatabase.Families.Where(f => f.FamilyCode.ToString() == txtFromFamilyCode.Text);
			if (families.Any())
				family = families.First();

			SubFamily subFamily = null;
			if (family != null && this.txtFromSubFamilyCode.Text.Length > 0 && this.txtFromSubFamilyCode.Text == this.txtToSubFamilyCode.Text) {
				var subFamilies = CompanyDatabase.SubFamilies.Where(sf => sf.Code.ToString() == txtFromSubFamilyCode.Text && sf.FamilyID == family.ID);
				if (subFamilies.Any())
					subFamily = subFamilies.First();
			}
			this.txtFromSubSubFamilyCode.Enabled = subFamily != null;
			this.wucHelpListFromSubSubFamilyCode.Visible = subFamily != null;

			this.txtToSubSubFamilyCode.Enabled = subFamily != null;
			this.wucHelpListToSubSubFamilyCode.Visible = subFamily != null;

			this.txtFromSubSubFamilyCode.Text = "";
			this.txtToSubSubFamilyCode.Text = "";

			if (subFamily != null) {
				Session["FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery"] = string.Format("SubFamilyID={0}", subFamily.ID);
				Session["FamilyReport.wucHelpListFromSubSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString("ReportFamilyFilterFromSubSubFamilyCodeHelp", family.Designation, subFamily.Designation);

				Session["FamilyReport.wucHelpListToSubSubFamilyCode.CustomQuery"] = string.Format("SubFamilyID={0}", subFamily.ID);
				Session["FamilyReport.wucHelpListToSubSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString("ReportFamilyFilterToSubSubFamilyCodeHelp", family.Designation, subFamily.Designation);
				ApplySubSubFamilyFilter();
			}
		}

		/// <summary>
		/// Same pattern as ApplySubFamilyFilter, for the sub-sub-family help lists.
		/// </summary>
		private void ApplySubSubFamilyFilter() {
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
		/// Copies the value into the To box; no lower filter level depends on it.
		/// </summary>
		protected void txtFromSubSubFamilyCode_TextChanged(object sender, EventArgs e) {
			this.txtToSubSubFamilyCode.Text = this.txtFromSubSubFamilyCode.Text;
			txtToSubSubFamilyCode.Focus();
		}

		/// <summary>
		/// Checked: the From warehouse becomes the terminal service zone's warehouse, the minimum
		/// becomes 1, and the To box copies it and is hidden. Unchecked: the minimum drops to 0, a
		/// blank To gets "999", and the To controls reappear. Both branches also reset the summary
		/// line.
		/// </summary>
		protected void cbArticleAffectsInventory_OnCheckedChanged(object sender, EventArgs e) {
			rvWarehouseFromCode.IsValid = true;
			if (cbArticleAffectsInventory.Checked) {
				short warehouseCode = CompanyDatabase.Warehouses.Where(w => w.ID == CurrentSession.TerminalConfiguration.ServiceZone.WarehouseID).Select(w => w.WarehouseCode).Single();
				txtWarehouseFromCode.Text = warehouseCode.ToString();
				rvWarehouseFromCode.MinimumValue = "1";
				txtWarehouseToCode.Text = txtWarehouseFromCode.Text;
				lblWarehouseToCode.Visible = txtWarehouseToCode.Visible = wucWarehouseHelpListToCode.Visible = false;
				affectInventoryResource = Resource.GetString("ReportArticleAffectsInventory") + ": " + Resource.GetString("ReportYes");
			} else {
				rvWarehouseFromCode.MinimumValue = "0";
				if (string.IsNullOrEmpty(txtWarehouseToCode.Text))
					txtWarehouseToCode.Text = "999";
				lblWarehouseToCode.Visible = txtWarehouseToCode.Visible = wucWarehouseHelpListToCode.Visible = true;
				affectInventoryResource = Resource.GetString("ReportArticleAffectsInventory") + ": " + Resource.GetString("ReportNo");
			}
		}

		/// <summary>
		/// The form window is resized for the chosen output and the export row is shown or hidden
		/// to match; this handler also runs from Page_Load with null arguments.
		/// </summary>
		protected void ddlSendTo_SelectedIndexChanged(object sender, EventArgs e) {
			ReportMethods.SetReportsFormWindowSize(580, 460, this, PathTools.eContentType.ReportsFiles, CurrentSession.Company.Number, report, (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue), ref exportRow, ref ddlDocType, this.ReportMethod, panelFormFields);
		}

		/// <summary>
		/// Checks the affects-inventory box and then calls its handler, which sets the warehouse
		/// boxes; every other range is set to its full default.
		/// </summary>
		private void BindReport() {
			this.cbArticleAffectsInventory.Checked = true;
			cbArticleAffectsInventory_OnCheckedChanged(null, null);
			this.txtFromFamilyCode.Text = "0";
			this.txtToFamilyCode.Text = "999999";

			this.txtFromSubFamilyCode.Text = "0";
			this.txtToSubFamilyCode.Text = "999999";

			this.txtFromSubSubFamilyCode.Text = "0";
			this.txtToSubSubFamilyCode.Text = "999999";

			this.txtArticleFromCode.Text = "";
			this.txtArticleToCode.Text = "ZZZZZZZZZZZZZZZZZZZZZ";

			this.txtSupplierFromCode.Text = "0";
			this.txtSupplierToCode.Text = "9999999";
		}
  }
}
