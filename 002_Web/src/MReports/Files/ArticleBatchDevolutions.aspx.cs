using System;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using DataDynamics.ActiveReports;
using static Web.LogTools;
using Web.WebUserControls;
using Web.ReportTools;

namespace Web.MReports.Files {
    public partial class ArticleBatchDevolutions : WebUIBasePage {
        #region Declaration of Instances
        /// <summary>
        /// Instanciar a página Rpt
        /// </summary>
        ActiveReport rpt = new ActiveReport();

        /// <summary>
        /// Instanciar a class ReportMethods
        /// </summary>
        ReportMethods ReportMethod = new ReportMethods();

        /// <summary>
        /// Nome do relatório
        /// </summary>
        string report = "ArticleBatchDevolutions";

        /// <summary>
        /// Sessão de Start Date
        /// </summary>
        DateTime fromValidityDate;

        /// <summary>
        /// Sessão de End Date
        /// </summary>
        DateTime toValidityDate;

        /// <summary>
        /// Sessão de Start Date
        /// </summary>
        DateTime BatchStockReturnFromDate;

        /// <summary>
        /// Sessão de End Date
        /// </summary>
        DateTime BatchStockReturnToDate;

        /// <summary>
        /// Sessão de Family From Code
        /// </summary>
        string familyFromCode = "";

        /// <summary>
        /// Sessão de Family To Code
        /// </summary>
        string familyToCode = "";

        /// <summary>
        /// Sessão de SubFamily From Code
        /// </summary>
        string subFamilyFromCode = "";

        /// <summary>
        /// Sessão de SubFamily To Code
        /// </summary>
        string subFamilyToCode = "";

        /// <summary>
        /// Sessão de SubSubFamily From Code
        /// </summary>
        string subSubFamilyFromCode = "";

        /// <summary>
        /// SubSubFamily To Code
        /// </summary>
        string subSubFamilyToCode = "";

        /// <summary>
        /// Sessão de Artigo From Code
        /// </summary>
        string articleFromCode = "";

        /// <summary>
        /// Sessão de Artigo To Code
        /// </summary>
        string articleToCode = "";

        /// <summary>
        /// Sessão de Warehouse From Code
        /// </summary>
        string warehouseFromCode = "";

        /// <summary>
        /// Sessão de Warehouse To Code
        /// </summary>
        string warehouseToCode = "";

        /// <summary>
        /// Sessão de Ordenação
        /// </summary>
        eOrderBy orderIndex;

        /// <summary>
        /// Sessão de Show
        /// </summary>
        eShow showIndex;

        // define an object with a empty value
        private System.Web.HttpRequest PageRequest;
        #endregion

        #region Declaration of Controls
        /// <summary>
        /// Tag Head
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        /// <summary>
        /// Formulário da página
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        /// <summary>
        /// Define o Script Manager
        /// </summary>
        protected System.Web.UI.ScriptManager ScriptManager1;
        /// <summary>
        /// Define o Update Progress da página
        /// </summary>
        protected System.Web.UI.UpdateProgress UpdateProgress1;
        /// <summary>
        /// Define o Painel dos campos a preencher na form
        /// </summary>
        protected System.Web.UI.WebControls.Panel panelFormFields;
        /// <summary>
        /// Define o update panel da página
        /// </summary>
        protected System.Web.UI.UpdatePanel UpdatePanel1;

        /// <summary>
        /// Label de Start Date
        /// </summary>
        protected System.Web.UI.WebControls.Label lblReportArticleBatchStockReturnFromDate;

        /// <summary>
        /// TextBox Start Date
        /// </summary>
        protected System.Web.UI.WebControls.TextBox txtReportArticleBatchStockReturnFromDate;

        /// <summary> 
        /// wucReportArticleBatchStockReturnFromDate
        /// </summary> 
        protected global::Web.WebUserControls.wucCalendar wucReportArticleBatchStockReturnFromDate;

        /// <summary>
        /// CompareValidator do Start Date
        /// </summary>
        protected System.Web.UI.WebControls.CompareValidator cvReportArticleBatchStockReturnFromDate;

        /// <summary>
        /// Label de Start Date
        /// </summary>
        protected System.Web.UI.WebControls.Label lblReportArticleBatchStockReturnToDate;

        /// <summary>
        /// TextBox End Date
        /// </summary>
        protected System.Web.UI.WebControls.TextBox txtReportArticleBatchStockReturnToDate;

        /// <summary> 
        /// wucReportArticleBatchStockReturnToDate
        /// </summary> 
        protected global::Web.WebUserControls.wucCalendar wucReportArticleBatchStockReturnToDate;

        /// <summary>
        /// CompareValidator do End Date
        /// </summary>
        protected System.Web.UI.WebControls.CompareValidator cvReportArticleBatchStockReturnToDate;

        /// <summary>
        /// Label de fromValidityDate
        /// </summary>
        protected System.Web.UI.WebControls.Label lblFromValidityDate;

        /// <summary>
        /// TextBox fromValidityDate
        /// </summary>
        protected System.Web.UI.WebControls.TextBox txtFromValidityDate;

        /// <summary> 
        /// wucFromValidityDate
        /// </summary> 
        protected global::Web.WebUserControls.wucCalendar wucFromValidityDate;

        /// <summary>
        /// CompareValidator do fromValidityDate
        /// </summary>
        protected System.Web.UI.WebControls.CompareValidator cvFromValidityDate;

        /// <summary>
        /// Label de toValidityDate
        /// </summary>
        protected System.Web.UI.WebControls.Label lblToValidityDate;

        /// <summary>
        /// TextBox toValidityDate
        /// </summary>
        protected System.Web.UI.WebControls.TextBox txtToValidityDate;

        /// <summary> 
        /// wucToValidityDate
        /// </summary> 
        protected global::Web.WebUserControls.wucCalendar wucToValidityDate;

        /// <summary>
        /// CompareValidator do toValidityDate
        /// </summary>
        protected System.Web.UI.WebControls.CompareValidator cvToValidityDate;

        /// <summary>
        /// Label de From Family Code
        /// </summary>
        protected System.Web.UI.WebControls.Label lblFromFamilyCode;

        /// <summary>
        /// TextBox From Family Code
        /// </summary>
        protected System.Web.UI.WebControls.TextBox txtFromFamilyCode;

        /// <summary> 
        /// wucHLFromFamilyCode
        /// </summary> 
        protected global::Web.WebUserControls.wucHelpList wucHLFromFamilyCode;

        /// <summary>
        /// Validator From Family Code
        /// </summary>
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;

        /// <summary>
        /// Label To Family Code
        /// </summary>
        protected System.Web.UI.WebControls.Label lblToFamilyCode;

        /// <summary>
        /// TextBox To Family Code
        /// </summary>
        protected System.Web.UI.WebControls.TextBox txtToFamilyCode;

        /// <summary> 
        /// wucHLToFamilyCode
        /// </summary> 
        protected global::Web.WebUserControls.wucHelpList wucHLToFamilyCode;

        /// <summary>
        /// Validator To Family Code
        /// </summary>
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator2;

        /// <summary>
        /// Label From SubFamily Code
        /// </summary>
        protected System.Web.UI.WebControls.Label lblFromSubFamilyCode;

        /// <summary>
        /// TextBox From SubFamily Code
        /// </summary>
        protected System.Web.UI.WebControls.TextBox txtFromSubFamilyCode;

        /// <summary> 
        /// wucHelpListFromSubFamilyCode
        /// </summary> 
        protected global::Web.WebUserControls.wucHelpList wucHelpListFromSubFamilyCode;

        /// <summary>
        /// Validator From SubFamily Code
        /// </summary>
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator3;

        /// <summary>
        /// Label To SubFamilyCode
        /// </summary>
        protected System.Web.UI.WebControls.Label lblToSubFamilyCode;

        /// <summary>
        /// TextBox SubFamilyCode 
        /// </summary>
        protected System.Web.UI.WebControls.TextBox txtToSubFamilyCode;

        /// <summary> 
        /// wucHelpListToSubFamilyCode
        /// </summary> 
        protected global::Web.WebUserControls.wucHelpList wucHelpListToSubFamilyCode;

        /// <summary>
        /// Validator To SubFamilyCode 
        /// </summary>
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator4;

        /// <summary>
        /// Label From SubSubFamilyCode
        /// </summary>
        protected System.Web.UI.WebControls.Label lblFromSubSubFamilyCode;

        /// <summary>
        /// TextBox From SubSubFamilyCode
        /// </summary>
        protected System.Web.UI.WebControls.TextBox txtFromSubSubFamilyCode;

        /// <summary> 
        /// wucHelpListFromSubSubFamilyCode
        /// </summary> 
        protected global::Web.WebUserControls.wucHelpList wucHelpListFromSubSubFamilyCode;

        /// <summary>
        /// Validator From SubSubFamilyCode
        /// </summary>
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator5;

        /// <summary>
        /// Label To SubSubFamilyCode
        /// </summary>
        protected System.Web.UI.WebControls.Label lblToSubSubFamilyCode;

        /// <summary>
        /// TextBox SubSubFamilyCode 
        /// </summary>
        protected System.Web.UI.WebControls.TextBox txtToSubSubFamilyCode;

        /// <summary> 
        /// wucHelpListToSubSubFamilyCode
        /// </summary> 
        protected global::Web.WebUserControls.wucHelpList wucHelpListToSubSubFamilyCode;

        /// <summary>
        /// Validator To SubSubFamilyCode 
        /// </summary>
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator6;

        /// <summary>
        /// Label From Article Code
        /// </summary>
        protected System.Web.UI.WebControls.Label lblFromArticleCode;

        /// <summary>
        /// TextBox From Article Code
        /// </summary>
        protected System.Web.UI.WebControls.TextBox txtArticleFromCode;

        /// <summary> 
        /// wucArticleHelpListFromCode
        /// </summary> 
        protected global::Web.WebUserControls.wucHelpList wucArticleHelpListFromCode;

        /// <summary>
        /// Label To Artigo
        /// </summary>
        protected System.Web.UI.WebControls.Label lblToArticle;

        /// <summary>
        /// TextBox Artigo 
        /// </summary>
        protected System.Web.UI.WebControls.TextBox txtArticleToCode;

        /// <summary> 
        /// wucArticleHelpListToCode
        /// </summary> 
        protected global::Web.WebUserControls.wucHelpList wucArticleHelpListToCode;

        /// <summary>
        /// Label From Warehouse Code
        /// </summary>
        protected System.Web.UI.WebControls.Label lblWarehouseFromCode;

        /// <summary>
        /// TextBox From Warehouse Code
        /// </summary>
        protected System.Web.UI.WebControls.TextBox txtWarehouseFromCode;

        /// <summary> 
        /// wucWarehouseHelpListFromCode
        /// </summary> 
        protected global::Web.WebUserControls.wucHelpList wucWarehouseHelpListFromCode;

        /// <summary>
        /// RangeValidator From Warehouse Code
        /// </summary>
        protected System.Web.UI.WebControls.RangeValidator rvWarehouseFromCode;
        /// <summary>
        /// Label Igual a
        /// </summary>
        protected System.Web.UI.WebControls.Label lblTo;
        /// <summary>
        /// TextBox Warehouse
        /// </summary>
        protected System.Web.UI.WebControls.TextBox txtWarehouseToCode;

        /// <summary> 
        /// wucWarehouseHelpListToCode
        /// </summary> 
        protected global::Web.WebUserControls.wucHelpList wucWarehouseHelpListToCode;
        /// <summary>
        /// RangeValidator To Warehouse Code
        /// </summary>
        protected System.Web.UI.WebControls.RangeValidator rvWarehouseToCode;
        /// <summary>
        /// LabelDropDownOrder
        /// </summary>
        protected System.Web.UI.WebControls.Label lblOrderBy;
        /// <summary>
        /// DropDownlist Order
        /// </summary>
        protected System.Web.UI.WebControls.DropDownList ddlOrder;
        /// <summary>
        /// LabelDropDownShow
        /// </summary>
        protected System.Web.UI.WebControls.Label lblShow;
        /// <summary>
        /// DropDownlist Show
        /// </summary>
        protected System.Web.UI.WebControls.DropDownList ddlShow;
        
        /// <summary>
        /// LabelDropDownSendTo
        /// </summary>
        protected System.Web.UI.WebControls.Label lblSendTo;
        /// <summary>
        /// DropDownlist SendTo
        /// </summary>
        protected System.Web.UI.WebControls.DropDownList ddlSendTo;
        /// <summary>
        /// Linha para seleção do tipo de Ficheiro.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlTableRow exportRow;
        /// <summary>
        /// Label do Tipo de Documento
        /// </summary>
        protected System.Web.UI.WebControls.Label lblDocType;
        /// <summary>
        /// Controlo para seleção do tipo de ficheiro de exportação
        /// </summary>
        protected System.Web.UI.WebControls.DropDownList ddlDocType;
        /// <summary>
        /// controlos para indicar se o relatório é customizado ou não
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlTableRow customReportRow;
        /// <summary>
        /// Controlos para indicar se o relatório é customizado ou não
        /// </summary>
        protected System.Web.UI.WebControls.Label lblCustomReport;
        /// <summary>
        /// Controlos para indicar se o relatório é customizado ou não
        /// </summary>
        protected System.Web.UI.WebControls.DropDownList ddlCustomReport;
        /// <summary>
        /// Update Panel da página
        /// </summary>
        protected System.Web.UI.UpdatePanel UpdatePanel2;
        /// <summary>
        /// Botão Confirmar
        /// </summary>
        protected global::Web.WebUserControls.wucButton wucButtonConfirm;

        /// <summary>
        /// Botão Cancelar
        /// </summary>
        protected global::Web.WebUserControls.wucButton wucButtonCancel;

        /// <summary> 
        /// wucMessagePanel1
        /// </summary> 
        protected global::Web.WebUserControls.wucMessagePanel wucMessagePanel1;
        #endregion

        #region Report
        /// <summary>
        /// One row of the report: the stock of one batch of an article in one warehouse.
        /// </summary>
        private class cArticleBatchStock {
            public int FamilyCode { get; set; }
            public string FamilyDesignation { get; set; }
            public string ArticleCode { get; set; }
            public string ArticleDesignation { get; set; }
            public bool IsActive { get; set; }
            public string StockUnitCode { get; set; }
            public short WarehouseCode { get; set; }
            public string BatchDesignation { get; set; }
            public DateTime? Validity { get; set; }
            public DateTime StockReturnDate { get; set; }
            public double CurrentStock { get; set; }

            public string ValidityText {
                get { return this.Validity == null ? "" : this.Validity.Value.ToShortDateString(); }
            }

            public string StockReturnDateText {
                get { return this.StockReturnDate.ToShortDateString(); }
            }
        }

        /// <summary>
        /// Lists the batches of the articles of the page's choices that are still in stock in the
        /// chosen warehouses and are to be returned in the chosen period, within the chosen
        /// validity dates, and runs the report into rpt; the caller prints or exports it.
        /// </summary>
        private void runRpt(DorneTia.DorneTiaDataContext reportCompanyDatabase) {
            int familyFrom = string.IsNullOrEmpty(familyFromCode) ? 0 : Convert.ToInt32(familyFromCode);
            int familyTo = string.IsNullOrEmpty(familyToCode) ? int.MaxValue : Convert.ToInt32(familyToCode);
            int subFamilyFrom = string.IsNullOrEmpty(subFamilyFromCode) ? 0 : Convert.ToInt32(subFamilyFromCode);
            int subFamilyTo = string.IsNullOrEmpty(subFamilyToCode) ? 999999 : Convert.ToInt32(subFamilyToCode);
            int subSubFamilyFrom = string.IsNullOrEmpty(subSubFamilyFromCode) ? 0 : Convert.ToInt32(subSubFamilyFromCode);
            int subSubFamilyTo = string.IsNullOrEmpty(subSubFamilyToCode) ? 999999 : Convert.ToInt32(subSubFamilyToCode);
            short warehouseFrom = string.IsNullOrEmpty(warehouseFromCode) ? (short)0 : Convert.ToInt16(warehouseFromCode);
            short warehouseTo = string.IsNullOrEmpty(warehouseToCode) ? short.MaxValue : Convert.ToInt16(warehouseToCode);
            string articleTo = string.IsNullOrEmpty(articleToCode) ? "ZZZZZZZZZZZZZZZZZZZZZ" : articleToCode;
            // Empty validity boxes leave the whole range, batches without a validity included.
            bool filterValidity = !string.IsNullOrEmpty(txtFromValidityDate.Text) || !string.IsNullOrEmpty(txtToValidityDate.Text);
            string showDescr = Resource.GetString("ReportBothShow");

            var batchStocks = from b in reportCompanyDatabase.ArticleStockByBatches
                              join s in reportCompanyDatabase.ArticleStocks on b.ArticleStockID equals s.ID
                              where b.Current != 0 &&
                                  b.ArticleBatch.StockReturnDate >= BatchStockReturnFromDate && b.ArticleBatch.StockReturnDate < BatchStockReturnToDate &&
                                  (!filterValidity || (b.ArticleBatch.Validity >= fromValidityDate && b.ArticleBatch.Validity < toValidityDate)) &&
                                  s.Article.Family.FamilyCode >= familyFrom && s.Article.Family.FamilyCode <= familyTo &&
                                  string.Compare(s.Article.ArticleCode, articleFromCode) >= 0 && string.Compare(s.Article.ArticleCode, articleTo) <= 0 &&
                                  s.Warehouse.WarehouseCode >= warehouseFrom && s.Warehouse.WarehouseCode <= warehouseTo
                              select new { Batch = b, Stock = s };

            if (subFamilyFrom != 0 || subFamilyTo != 999999) {
                batchStocks = batchStocks.Where(bs => bs.Stock.Article.SubFamily != null && bs.Stock.Article.SubFamily.Code >= subFamilyFrom && bs.Stock.Article.SubFamily.Code <= subFamilyTo);
            }
            if (subSubFamilyFrom != 0 || subSubFamilyTo != 999999) {
                batchStocks = batchStocks.Where(bs => bs.Stock.Article.SubSubFamily != null && bs.Stock.Article.SubSubFamily.Code >= subSubFamilyFrom && bs.Stock.Article.SubSubFamily.Code <= subSubFamilyTo);
            }
            switch (showIndex) {
                case eShow.Active:
                    batchStocks = batchStocks.Where(bs => bs.Stock.Article.IsActive);
                    showDescr = Resource.GetString("ReportActiveShow");
                    break;
                case eShow.Inactive:
                    batchStocks = batchStocks.Where(bs => !bs.Stock.Article.IsActive);
                    showDescr = Resource.GetString("ReportInActiveShow");
                    break;
            }

            System.Collections.Generic.List<cArticleBatchStock> lines = (from bs in batchStocks
                                                                         join unit in reportCompanyDatabase.Units on bs.Stock.Article.StockUnitID equals unit.ID
                                                                         select new cArticleBatchStock {
                                                                             FamilyCode = bs.Stock.Article.Family.FamilyCode,
                                                                             FamilyDesignation = bs.Stock.Article.Family.Designation,
                                                                             ArticleCode = bs.Stock.Article.ArticleCode,
                                                                             ArticleDesignation = bs.Stock.Article.Designation,
                                                                             IsActive = bs.Stock.Article.IsActive,
                                                                             StockUnitCode = unit.UnitCode,
                                                                             WarehouseCode = bs.Stock.Warehouse.WarehouseCode,
                                                                             BatchDesignation = bs.Batch.ArticleBatch.Designation,
                                                                             Validity = bs.Batch.ArticleBatch.Validity,
                                                                             StockReturnDate = bs.Batch.ArticleBatch.StockReturnDate.Value,
                                                                             CurrentStock = bs.Batch.Current
                                                                         }).ToList();

            string orderByDescr;
            if (orderIndex == eOrderBy.Designation) {
                lines = lines.OrderBy(l => l.ArticleDesignation).ThenBy(l => l.StockReturnDate).ThenBy(l => l.BatchDesignation).ThenBy(l => l.WarehouseCode).ToList();
                orderByDescr = Resource.GetString("ReportOrderByDesignation");
            } else {
                lines = lines.OrderBy(l => l.ArticleCode).ThenBy(l => l.StockReturnDate).ThenBy(l => l.BatchDesignation).ThenBy(l => l.WarehouseCode).ToList();
                orderByDescr = Resource.GetString("ReportOrderByCode");
            }

            ReportMethod.LoadLayout(rpt, PathTools.GetFullReportName(PathTools.eContentType.ReportsFiles, CurrentSession.Company.Number, report, Convert.ToByte(ddlCustomReport.SelectedValue) == 1));
            rpt.Document.Printer.PrinterName = "";
            rpt.DataSource = lines;
            rpt.Restart();

            ResourceTools.SetResource(Resource, rpt);
            ReportMethod.SetReportLabelContent(rpt, "lblHeader", CurrentSession.Company.ComercialDesignation);
            ReportMethod.SetReportLabelContent(rpt, "lblDateTime", DateTime.Now.ToString());
            ReportMethod.SetReportLabelContent(rpt, "lblQuantityFormat", Global.GetQuantityStringFormat(generalConfiguration.QuantityNumberOfDecimals));

            ReportMethod.ClearDynamicQuery();
            ReportMethod.AddDynamicQuery(Resource.GetString("ArticleBatchStockReturnDate") + ": " + txtReportArticleBatchStockReturnFromDate.Text + " - " + txtReportArticleBatchStockReturnToDate.Text);
            if (filterValidity) {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromValidityDate") + " " + txtFromValidityDate.Text + " " + Resource.GetString("ReportToValidityDate") + " " + txtToValidityDate.Text);
            }
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFamily") + ": " + familyFromCode + " - " + familyToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportSubFamily") + ": " + subFamilyFromCode + " - " + subFamilyToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportSubSubFamily") + ": " + subSubFamilyFromCode + " - " + subSubFamilyToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromArticle") + " " + articleFromCode + " " + Resource.GetString("ReportToArticle") + " " + articleTo);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromWarehouseCode") + " " + warehouseFromCode + " " + Resource.GetString("ReportToWarehouse") + " " + warehouseToCode);
            ReportMethod.AddDynamicQuery(String.Format("{0} {1}", Resource.GetString("ReportOrderBy"), orderByDescr));
            ReportMethod.AddDynamicQuery(String.Format("{0}: {1}", Resource.GetString("ReportShow"), showDescr));
            if (IsReadOnlyDatabase(reportCompanyDatabase)) {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportUsingReadOnlyDatabase"));
            }
            ReportMethod.ApplyDynamicQuery(rpt);

            rpt.Run(false);
        } // runRpt
        #endregion

        #region Methodes
        /// <summary>
        /// Method that assigns the id to the page
        /// </summary>
        public override string PageOptionID {
            get {
                // This ID is the key that identifies this page's option.
                return "reportFileArticlesBatchDevolutions";
            }
        }


        /// <summary>
        /// Custom Initialize event of the ASP.NET Page class.
        /// </summary>
        /// <param name="e">An EventArgs that contains the event data.</param>
        protected override void OnInit(System.EventArgs e) {
            // call base method
            base.OnInit(e);

            // define the event proc where the link/button user control is overriden (mandatory to function)
            wucButtonConfirm.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);

            // configure the progress box
            ProgressBox.ProgressMessageBoxJavascriptFunction(this, Resource.GetString("ProgressBoxTitle"), "", "Confirm");
        }

        /// <summary>
        /// Load event of the ASP.NET Page class.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">An EventArgs that contains the event data.</param>
        protected void Page_Load(object sender, System.EventArgs e) {
            // if the page is being loaded once
            if (!IsPostBack) {
                // bind the report with controls
                BindReport();

                // Only Confirm has a server handler, wired in OnInit. Cancel just runs the client
                // close script.
                wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.OnClick = Window.GetCloseScript();

                // fill the items and set the selected value of the sendTo dropdown list
                ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToScreen"), ((byte)eReportSendTo.Screen).ToString()));
                // In the SaaS working model the printer choice is never offered, so only screen
                // and file remain.
                if (Global.ApplicationWorkingModel != eApplicationWorkingModel.SaaS) {
                    ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToPrinter"), ((byte)eReportSendTo.Printer).ToString()));
                }
                ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToFile"), ((byte)eReportSendTo.File).ToString()));
                // Screen is the default target. The document-type row is then set by the call to
                // ddlSendTo_SelectedIndexChanged at the end of this block.
                ddlSendTo.SelectedValue = ((byte)eReportSendTo.Screen).ToString();

                // set default focus
                txtReportArticleBatchStockReturnFromDate.Focus();
                // A counter for export windows. ProcessReport raises it on every run, and
                // Page_Load sets it here before the first run.
                ViewState["articleBatchDevolutionsWindowID"] = 0;

                // remove family session values
                Session.Remove("FamilyReport.wucHelpListFromSubFamilyCode.CustomQuery");
                Session.Remove("FamilyReport.wucHelpListFromSubFamilyCode.TitleOrResourceID");
                Session.Remove("FamilyReport.wucHelpListToSubFamilyCode.CustomQuery");
                Session.Remove("FamilyReport.wucHelpListToSubFamilyCode.TitleOrResourceID");

                // remove subfamily session values
                Session.Remove("FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery");
                Session.Remove("FamilyReport.wucHelpListFromSubSubFamilyCode.TitleOrResourceID");
                Session.Remove("FamilyReport.wucHelpListToSubSubFamilyCode.CustomQuery");
                Session.Remove("FamilyReport.wucHelpListToSubSubFamilyCode.TitleOrResourceID");


                // Both default dates start from the working date of the current terminal and
                // company, not the server clock.
                System.DateTime currentDateTime = Global.GetCurrentWorkingDateTime(generalConfiguration,
                                                                                CurrentSession.TerminalConfiguration,
                                                                                CurrentSession.Company);

                txtReportArticleBatchStockReturnFromDate.Text = currentDateTime.ToShortDateString();
                // By default the return range covers one month from the working date.
                txtReportArticleBatchStockReturnToDate.Text = currentDateTime.AddMonths(1).ToShortDateString();

                // Empty validity dates mean no limit. ProcessReport replaces them with the SQL
                // minimum and maximum.
                txtFromValidityDate.Text = "";
                txtToValidityDate.Text = "";

                // The custom-report row is shown only when this company has its own version of the
                // report file. In that case the custom version is preselected.
                if (PathTools.HasCustomVersionOfFile(PathTools.eContentType.ReportsFiles, CurrentSession.Company.Number, report)) {
                    customReportRow.Visible = true;
                    ddlCustomReport.SelectedIndex = 1;
                } else {
                    customReportRow.Visible = false;
                    ddlCustomReport.SelectedIndex = 0;
                }

                // define the custom loading image from the theme at run time
                System.Web.UI.HtmlControls.HtmlImage ajaxLoadImg = (System.Web.UI.HtmlControls.HtmlImage)UpdateProgress1.FindControl("AjaxProgress");
                // The image may be missing from the progress template, so it is only changed when
                // it is found.
                if (ajaxLoadImg != null) { ajaxLoadImg.Src = string.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath); }

                // update the ddl that are dependent
                ddlSendTo_SelectedIndexChanged(null, null);
            }

            // Register the help textbox extender, this is used to register the need to load sripts that are common to all pages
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

            // The session filters are applied to the help lists again on every request, so the
            // chosen family and sub-family stay in force after each postback.
            ApplySubFamilyFilter();
            ApplySubSubFamilyFilter();
            OverrideFormKeyEscape(Window.GetCloseScript());
        } // Page_Load

        /// <summary>
        /// wucButton_OnCommand event of the MReports's Class.
        /// </summary>
        /// <param name="command">Return the wucProgressBox\'s command when the button are clicked</param>
        /// <param name="argument">Return the wucProgressBox\'s argument when the button are clicked</param>
        void wucButton_OnCommand(string command, string argument) {
            // define witch button was pressed
            if (command == "Confirm") {
                // The progress script is given the command name so the box can tell which button
                // started it.
                ScriptManager.RegisterStartupScript(this, this.GetType(), "ProgressBox", string.Format(ProgressBox.GetMessageBoxProgressScript(this, ""), command), true);

                // The request is captured here, before the worker thread starts, so error logging
                // inside ProcessReport can still format it.
                PageRequest = Page.Request;
                // The report runs off the request thread while the progress box, started by the
                // startup script above, polls for its state.
                Global.CallMethodInANewThread(new System.Threading.ThreadStart(ProcessReport));
            }
        } // wucButton_OnCommand

        /// <summary>
        /// ProcessReport
        /// </summary>
        private void ProcessReport() {
            // IE don't update some DOM elemnts, so the javascript windo.close won't work, has a patch we save the script in a variable
            // and passes it to the progress box after all the process is completed, the progress box will run the script
            string windowCloseScript = "";

            // set step options
            ProgressBox.SetInfo(Page, ProgressBox.eStates.Running, 2, 0, Resource.GetString("ReportProgressBoxPreparing"), false, true);


            // convert the dates, get the textbox content and convert to 24 Hrs, and parse to DateTime
            fromValidityDate = WebUIBaseDefinitions.ConvertToDateTime(txtFromValidityDate.Text, System.Data.SqlTypes.SqlDateTime.MinValue.Value).Value;
            // An empty box becomes one day before the largest SQL date, so adding a day stays in
            // SQL range. A filled date, at midnight, is pushed to the next midnight, so the whole
            // chosen last day is included, e.g. 31/03 becomes 01/04 00:00.
            toValidityDate = WebUIBaseDefinitions.ConvertToDateTime(txtToValidityDate.Text, System.Data.SqlTypes.SqlDateTime.MaxValue.Value.AddDays(-1)).Value.AddDays(1); // set the day here to 23:59:59 (the databse miss 1 milisecond, so then 1 millisecond + for set the time to thge next day)

            // An empty start box falls back to the smallest SQL date, so the lower bound accepts
            // every stored date.
            BatchStockReturnFromDate = WebUIBaseDefinitions.ConvertToDateTime(txtReportArticleBatchStockReturnFromDate.Text, System.Data.SqlTypes.SqlDateTime.MinValue.Value).Value;
            // Same one-day shift as the validity end date. An empty box falls back to one day
            // before the largest SQL date, so the added day never runs past what SQL Server can
            // store.
            BatchStockReturnToDate = WebUIBaseDefinitions.ConvertToDateTime(txtReportArticleBatchStockReturnToDate.Text, System.Data.SqlTypes.SqlDateTime.MaxValue.Value.AddDays(-1)).Value.AddDays(1); // set the day here to 23:59:59 (the databse miss 1 milisecond, so then 1 millisecond + for set the time to thge next day)

            //get the sessions values of family
            familyFromCode = txtFromFamilyCode.Text ?? "";
            familyToCode = txtToFamilyCode.Text ?? "";

            // get the sessions values of SubFamily
            subFamilyFromCode = txtFromSubFamilyCode.Text ?? "";
            subFamilyToCode = txtToSubFamilyCode.Text ?? "";

            //get the sessions values of SubSubFamily
            subSubFamilyFromCode = txtFromSubSubFamilyCode.Text ?? "";
            subSubFamilyToCode = txtToSubSubFamilyCode.Text ?? "";

            //get the sessions values of Article
            articleFromCode = txtArticleFromCode.Text ?? "";
            articleToCode = txtArticleToCode.Text ?? "";

            //get the sessions values of Warehouse
            warehouseFromCode = txtWarehouseFromCode.Text ?? "";
            warehouseToCode = txtWarehouseToCode.Text ?? "";

            //get the value of ddlShow to a variable
            showIndex = (Web.ReportTools.eShow)Convert.ToByte(ddlShow.SelectedValue);

            //get the value of ddlOrder to a variable
            orderIndex = (Web.ReportTools.eOrderBy)Convert.ToByte(ddlOrder.SelectedValue);

            // get the sessions values of controls                    
            ViewState["articleBatchDevolutionsWindowID"] = 1 + (int)ViewState["articleBatchDevolutionsWindowID"];

            // The report reads from a read-only database for the working date minus one day, not
            // from the live company database.
            DorneTia.DorneTiaDataContext WMDB = GetReadOnlyDatabase(Global.GetCurrentWorkingDate(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company).AddDays(-1));
            // run the report 
            System.Exception exceptionRunning = null;
            // The failure is held instead of thrown, because this runs on a worker thread. Letting
            // it escape would leave the progress box running with no error shown.
            try { runRpt(WMDB); } catch (System.Exception ex) { exceptionRunning = ex; }

            // set step options
            ProgressBox.SetInfo(Page, ProgressBox.eStates.Running, 2, 1, Resource.GetString("ReportProgressBoxPrinting"), false, true);

            if (exceptionRunning == null) {
                // prepare the destination for the report
                System.Exception exceptionPrinting = null;

                // print the report
                if (Convert.ToByte(ddlSendTo.SelectedValue) == ((byte)eReportSendTo.Printer)) {
                    // Printing uses the printer set for reports on the current terminal. No viewer
                    // window is opened, so the close script stays empty.
                    exceptionPrinting = ReportMethod.printRpt(rpt, CurrentSession.TerminalConfiguration.PrinterReports);
                } else {
                    exceptionPrinting = ReportMethod.exportRpt(CurrentSession.Company, CurrentSession.TerminalConfiguration, CurrentSession.Path,
                        (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue),
                        (eDocumentFormat)Convert.ToByte(ddlDocType.SelectedValue),
                        CurrentSession.TerminalConfiguration.DefaultZoomReports, rpt, report, CurrentSession.TerminalConfiguration.Code, (int)ViewState["articleBatchDevolutionsWindowID"]);
                    // A script to open the viewer is only produced when the export succeeded. The
                    // window name carries the per-request counter, so each run opens a fresh
                    // window rather than reusing the last one.
                    windowCloseScript = (exceptionPrinting == null ? cWindow.CleanOpenWindowScript(ReportMethod.GetOpenReportWindowScript(this, "ViewReport" + report + ViewState["articleBatchDevolutionsWindowID"].ToString(), "|ArticleIssueNumberDevolutionsReport", ReportMethod.FullHTTPExportFilename)) : "");
                }

                // dispose the active report
                rpt.Dispose();
                // The report and ReportMethod are cleared after one use, so ProcessReport cannot
                // run twice on the same page instance.
                rpt = null;
                ReportMethod = null;

                // Print and export failures are logged as fatal. The message shown to the user
                // depends on whether the target was the printer.
                if (exceptionPrinting != null) {
                    LogTools.Add(Web.LogTools.eType.FatalError, exceptionPrinting.Message, Global.GetFormatedException(exceptionPrinting, PageRequest));
                    ProgressBox.SetInfo(Page, ProgressBox.eStates.Error, -1, -1, Convert.ToByte(ddlSendTo.SelectedValue) == ((byte)eReportSendTo.Printer) ? Resource.GetString("ReportErrorPrinting") : Resource.GetString("ReportErrorRunning"));
                    return;
                }
            } else {
                // A failure while building the report ends processing before any print or export
                // is attempted.
                LogTools.Add(Web.LogTools.eType.FatalError, exceptionRunning.Message, Global.GetFormatedException(exceptionRunning, PageRequest));
                ProgressBox.SetInfo(Page, ProgressBox.eStates.Error, -1, -1, Resource.GetString("ReportErrorRunning"));
                return;
            }

            // set step options: and notify completed
            if (!string.IsNullOrEmpty(windowCloseScript)) {
                // there is a close window script
                ProgressBox.SetInfo(Page, ProgressBox.eStates.ExecuteScriptAndClose, 2, 2, "", false, false, windowCloseScript);
            } else {
                // there is not a close window script
                ProgressBox.SetInfo(Page, ProgressBox.eStates.Close, 2, 2, "");
            }
        } // ProcessReport


        /// <summary>
        /// Event TextChanged do Controlo txtFromFamilyCode
        /// </summary> 
        protected void txtFromFamilyCode_TextChanged(object sender, System.EventArgs e) {
            // Copying From into To picks a single family, which is the state that unlocks the
            // sub-family boxes.
            txtToFamilyCode.Text = txtFromFamilyCode.Text;

            ChangedFamilyFilter();

            // register the focus on a control after the script manager is refreshed                
            txtToFamilyCode.Focus();
        } // txtFromFamilyCode_TextChanged

        /// <summary>
        /// Event TextChanged do Controlo txtToFamilyCode
        /// </summary>
        protected void txtToFamilyCode_TextChanged(object sender, System.EventArgs e) {
            // A hand-edited To value can break the From = To match and lock the sub-family boxes
            // again.
            ChangedFamilyFilter();

            // register the focus on a control after the script manager is refreshed
            if (txtFromSubFamilyCode.Enabled) { txtToFamilyCode.Focus(); }
        } // txtToFamilyCode_TextChanged

        /// <summary>
        /// ChangedFamilyFilter
        /// </summary>
        private void ChangedFamilyFilter() {
            DorneTia.Family family = null;

            // Sub-families are only unlocked when both family boxes hold the same code. A range of
            // families has no single parent to filter by.
            if (txtFromFamilyCode.Text.Length > 0 && txtFromFamilyCode.Text == txtToFamilyCode.Text) {
                // The family code is compared as text, so a leading zero typed by the user will
                // not match.
                var custFamList = from f in CompanyDatabase.Families where f.FamilyCode.ToString() == txtFromFamilyCode.Text select f;
                if (custFamList.Any()) {
                    // get the existing family record
                    family = custFamList.First();
                }
            }

            // An unmatched or ranged family disables the sub-family boxes.
            txtFromSubFamilyCode.Enabled = (family != null);
            wucHelpListFromSubFamilyCode.Visible = (family != null);

            txtToSubFamilyCode.Enabled = (family != null);
            wucHelpListToSubFamilyCode.Visible = (family != null);

            // Any change of family clears the sub and sub-sub boxes and locks the sub-sub level,
            // so no child from an earlier family is kept.
            txtFromSubFamilyCode.Text = "";
            txtToSubFamilyCode.Text = "";

            txtFromSubSubFamilyCode.Text = "";
            txtToSubSubFamilyCode.Text = "";
            txtFromSubSubFamilyCode.Enabled = false;
            wucHelpListFromSubSubFamilyCode.Visible = false;
            txtToSubSubFamilyCode.Enabled = false;
            wucHelpListToSubSubFamilyCode.Visible = false;

            if (family != null) {
                // The filter is kept in the session rather than view state so ApplySubFamilyFilter
                // can restore it on later requests.
                Session["FamilyReport.wucHelpListFromSubFamilyCode.CustomQuery"] = string.Format("FamilyID={0}", family.ID);
                Session["FamilyReport.wucHelpListFromSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString("ReportFamilyFilterFromSubFamilyCodeHelp", family.Designation);

                Session["FamilyReport.wucHelpListToSubFamilyCode.CustomQuery"] = string.Format("FamilyID={0}", family.ID);
                Session["FamilyReport.wucHelpListToSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString("ReportFamilyFilterToSubFamilyCodeHelp", family.Designation);

                ApplySubFamilyFilter();
            }
        } // ChangedFamilyFilter

        /// <summary>
        /// ApplySubFamilyFilter
        /// </summary>
        private void ApplySubFamilyFilter() {
            // With no stored filter the help lists keep their default, unfiltered query. The key
            // checked is the From query, so all four keys are assumed to be set together.
            if (Session["FamilyReport.wucHelpListFromSubFamilyCode.CustomQuery"] == null) { return; }

            wucHelpListFromSubFamilyCode.CustomQuery = Session["FamilyReport.wucHelpListFromSubFamilyCode.CustomQuery"].ToString();
            wucHelpListFromSubFamilyCode.TitleOrResourceID = Session["FamilyReport.wucHelpListFromSubFamilyCode.TitleOrResourceID"].ToString();
            wucHelpListFromSubFamilyCode.Update();

            wucHelpListToSubFamilyCode.CustomQuery = Session["FamilyReport.wucHelpListToSubFamilyCode.CustomQuery"].ToString();
            wucHelpListToSubFamilyCode.TitleOrResourceID = Session["FamilyReport.wucHelpListToSubFamilyCode.TitleOrResourceID"].ToString();
            wucHelpListToSubFamilyCode.Update();
        } // ApplySubFamilyFilter

        /// <summary>
        /// Event TextChanged do Controlo txtFromSubFamilyCode
        /// </summary> 
        protected void txtFromSubFamilyCode_TextChanged(object sender, System.EventArgs e) {
            // Copying From into To picks a single sub-family, which unlocks the sub-sub-family
            // level.
            txtToSubFamilyCode.Text = txtFromSubFamilyCode.Text;

            ChangedSubFamilyFilter();

            // register the focus on a control after the script manager is refreshed                
            txtToSubFamilyCode.Focus();
        } // txtFromSubFamilyCode_TextChanged

        /// <summary>
        /// Event TextChanged do Controlo txtToSubFamilyCode
        /// </summary>
        protected void txtToSubFamilyCode_TextChanged(object sender, System.EventArgs e) {
            ChangedSubFamilyFilter();

            // register the focus on a control after the script manager is refreshed
            if (txtFromSubFamilyCode.Enabled) { txtToFamilyCode.Focus(); }
        } // txtToSubFamilyCode_TextChanged

        /// <summary>
        /// ChangedSubFamilyFilter
        /// </summary>
        private void ChangedSubFamilyFilter() {
            DorneTia.Family family = null;
            DorneTia.SubFamily subFamily = null;

            // The family is found again from the From box alone. The To family box is not checked
            // at this point.
            var custFamList = from f in CompanyDatabase.Families where f.FamilyCode.ToString() == txtFromFamilyCode.Text select f;
            if (custFamList.Any()) {
                // get the existing family record
                family = custFamList.First();
            }

            if (family != null) {
                // A sub-family counts only when both sub-family boxes match and it belongs to that
                // family. The same code can exist under other families.
                if (txtFromSubFamilyCode.Text.Length > 0 && txtFromSubFamilyCode.Text == txtToSubFamilyCode.Text) {
                    var custSubFamList = from sf in CompanyDatabase.SubFamilies where sf.Code.ToString() == txtFromSubFamilyCode.Text && sf.FamilyID == family.ID select sf;
                    if (custSubFamList.Any()) {
                        // get the existing subfamily record
                        subFamily = custSubFamList.First();
                    }
                }
            }

            // Without a single matching sub-family the sub-sub-family boxes stay locked.
            txtFromSubSubFamilyCode.Enabled = (subFamily != null);
            wucHelpListFromSubSubFamilyCode.Visible = (subFamily != null);
            txtToSubSubFamilyCode.Enabled = (subFamily != null);
            wucHelpListToSubSubFamilyCode.Visible = (subFamily != null);

            txtFromSubSubFamilyCode.Text = "";
            txtToSubSubFamilyCode.Text = "";

            // Both the family and sub-family names go into the help titles. This needs the family
            // found above to be non-null, and it always is when subFamily is set.
            if (subFamily != null) {
                Session["FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery"] = string.Format("SubFamilyID={0}", subFamily.ID);
                Session["FamilyReport.wucHelpListFromSubSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString("ReportFamilyFilterFromSubSubFamilyCodeHelp", family.Designation, subFamily.Designation);

                Session["FamilyReport.wucHelpListToSubSubFamilyCode.CustomQuery"] = string.Format("SubFamilyID={0}", subFamily.ID);
                Session["FamilyReport.wucHelpListToSubSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString("ReportFamilyFilterToSubSubFamilyCodeHelp", family.Designation, subFamily.Designation);

                ApplySubSubFamilyFilter();
            }
        } // ChangedSubFamilyFilter

        /// <summary>
        /// Apply SubSubFamily Filter
        /// </summary>
        private void ApplySubSubFamilyFilter() {
            // The stored sub-sub-family filter is reapplied only when it exists.
            if (Session["FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery"] == null) {
                return;
            }

            wucHelpListFromSubSubFamilyCode.CustomQuery = Session["FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery"].ToString();
            wucHelpListFromSubSubFamilyCode.TitleOrResourceID = Session["FamilyReport.wucHelpListFromSubSubFamilyCode.TitleOrResourceID"].ToString();
            wucHelpListFromSubSubFamilyCode.Update();

            wucHelpListToSubSubFamilyCode.CustomQuery = Session["FamilyReport.wucHelpListToSubSubFamilyCode.CustomQuery"].ToString();
            wucHelpListToSubSubFamilyCode.TitleOrResourceID = Session["FamilyReport.wucHelpListToSubSubFamilyCode.TitleOrResourceID"].ToString();
            wucHelpListToSubSubFamilyCode.Update();
        } // ApplySubSubFamilyFilter

        /// <summary>
        /// Event TextChanged do Controlo txtFromSubSubFamilyCode
        /// </summary>
        protected void txtFromSubSubFamilyCode_TextChanged(object sender, System.EventArgs e) {
            // The sub-sub level has no child level, so copying From into To needs no further
            // filter work.
            txtToSubSubFamilyCode.Text = txtFromSubSubFamilyCode.Text;

            // register the focus on a control after the script manager is refreshed
            txtToSubSubFamilyCode.Focus();
        } // txtFromSubSubFamilyCode_TextChanged

        /// <summary>
        /// Event SelectedIndexChanged do Controlo ddlSendTo
        /// </summary>
        protected void ddlSendTo_SelectedIndexChanged(object sender, System.EventArgs e) {
            // adjust the window size to embrace all the fields
            Web.ReportTools.ReportMethods.SetReportsFormWindowSize(590, 320, this, PathTools.eContentType.ReportsFiles, CurrentSession.Company.Number, report, (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue), ref exportRow, ref ddlDocType, ReportMethod, panelFormFields);
        } // ddlSendTo_SelectedIndexChanged

        /// <summary>
        /// BindReport
        /// </summary>
        private void BindReport() {


            // The defaults span the full code ranges, so a report run without edits selects
            // everything. Because From and To differ, the sub-family boxes start locked.
            txtFromFamilyCode.Text = "0";
            txtToFamilyCode.Text = "999999";

            txtFromSubFamilyCode.Text = "0";
            txtToSubFamilyCode.Text = "999999";

            txtFromSubSubFamilyCode.Text = "0";
            txtToSubSubFamilyCode.Text = "999999";

            txtArticleFromCode.Text = "";
            // An empty From article code with a To code of Z's is meant to take in every article
            // code.
            txtArticleToCode.Text = "ZZZZZZZZZZZZZZZZZZZZZ";

            // Warehouse codes span from 0 to 9999.
            txtWarehouseFromCode.Text = "0";
            txtWarehouseToCode.Text = "9999";


        } // BindReport
        #endregion
    }
} // Web.MReports.Files
