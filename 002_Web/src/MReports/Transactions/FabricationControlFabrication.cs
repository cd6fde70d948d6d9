/*
 * Builds a fabrication report from a filter form: ranges of dates, families, sub-families,
 * sub-sub-families, articles, warehouses and terminals choose which fabrication document lines are
 * listed, optionally with the component tree each line consumed. Confirm starts ProcessReport on a
 * new thread. That method copies the form into the range fields, calls runRpt, and then prints or
 * exports the result, reporting its progress through ProgressBox. runRpt turns each line into a
 * cArticleMovement through AddArticleValues, and AddComponentValues recurses through the
 * compositions below it, all into the shared listArticleMovements. The family text-change handlers
 * enable the narrower boxes only when a single parent is chosen, and they keep the help-list
 * filters in Session so Page_Load can reapply them after each postback.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlTypes;
using System.Threading;
using System.Net.NetworkInformation;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Linq;
using DorneTia;
using Web.WebUserControls;

#endregion

namespace Web.MReports.Transactions
{
    public partial class FabricationControlFabrication : WebUIBasePage
    {
        #region Constants
        /// <summary>
        /// Width of the zero-padded document counter at the start of every row's sort key. For
        /// example, document 12 becomes "000000012".
        /// </summary>
        const int MAIN_COUNTER_FORMAT_SIZE = 9;
        /// <summary>
        /// Width of each zero-padded line or component counter appended to the sort key. The third
        /// line becomes "003". Keys sort in tree order only while every counter fits this width: a
        /// 1000th line would add a fourth digit.
        /// </summary>
        const int COMPONENT_COUNTER_FORMAT_SIZE = 3;
        #endregion

        #region Variables

        /// <summary>
        /// Report object that runRpt loads a layout into, fills and runs. ProcessReport then prints
        /// or exports it and disposes it.
        /// </summary>
        private DataDynamics.ActiveReports.ActiveReport rpt = new DataDynamics.ActiveReports.ActiveReport();
        Web.ReportTools.ReportMethods ReportMethod = new Web.ReportTools.ReportMethods();
        /// <summary>
        /// Report name used to find the layout file and any company-specific version, to name the
        /// export, and to build the viewer window's name.
        /// </summary>
        string report = "FabricationControlFabrication";

        /// <summary>
        /// The range fields below hold the form's raw text, set by ProcessReport. runRpt replaces
        /// empty ones with the same wide defaults that BindReport puts in the boxes.
        /// </summary>
        string familyFromCode = "";
        string familyToCode = "";
        string subFamilyFromCode = "";
        string subFamilyToCode = "";
        string subSubFamilyFromCode = "";
        string subSubFamilyToCode = "";
        string articleFromCode = "";
        string articleToCode = "";
        string warehouseFromCode = "";
        string warehouseToCode = "";
        string terminalFromCode = "";
        string terminalToCode = "";
        string valueFormat = "";
        string quantityFormat = "";

        /// <summary>
        /// Start of the period, inclusive.
        /// </summary>
        DateTime fromDate;
        /// <summary>
        /// End of the period, exclusive. ProcessReport sets it to the day after the typed To date,
        /// so lines dated on that day are included.
        /// </summary>
        DateTime toDate;

        /// <summary>
        /// Request captured on the page thread so the worker thread can still pass it to
        /// Global.GetFormatedException when logging an error.
        /// </summary>
        private HttpRequest PageRequest;

        /// <summary>
        /// Rows of the report. runRpt clears the list, AddArticleValues appends to it, and it
        /// becomes the data source once sorted by reportArticleLevel.
        /// </summary>
        List<cArticleMovement> listArticleMovements = new List<cArticleMovement>();
        
        /// <summary>
        /// One report row: either a fabricated document line (isMainArticle true) or one of its
        /// components (false), with the quantity already signed by its stock direction.
        /// </summary>
        class cArticleMovement
        {
            public int ID;
            public string ArticleCode { get; set; }
            public string ArticleDesignation { get; set; }
            public int FamilyCode { get; set; }
            public string FamilyDesignation { get; set; }
            public int? SubFamilyCode { get; set; }
            public string SubFamilyDesignation { get; set; }
            public int? SubSubFamilyCode { get; set; }
            public string SubSubFamilyDesignation { get; set; }
            public string UnitCode { get; set; }
            public eArticleType ArticleType;
            public double Quantity { get; set; }
            public double BaseQuantity { get; set; }
            public string Document { get; set; }
            /// <summary>
            /// The document's 9-digit counter. It is the same for the line and all of its
            /// components, so the layout can group a document's rows.
            /// </summary>
            public string formattedDocumentGroupOrder { get; set; }
            /// <summary>
            /// Short date text, so the layout receives the date already formatted.
            /// </summary>
            public string DocumentDate { get; set; }
            public int WarehouseSourceCode { get; set; }
            public bool isMainArticle { get; set; }
            /// <summary>
            /// Sort key made of the document counter followed by one 3-digit counter per level. For
            /// example, "000000012003001" is the first component of the third line of the twelfth
            /// document. Sorting these strings puts each component right after its parent.
            /// </summary>
            public string reportArticleLevel { get; set; }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Overrides the base page's option identifier with this report's own.
        /// </summary>
        public override string PageOptionID { get { return "reportTransactionsProductionControlFabrication"; } }
        #endregion

        #region Events

        #region OnInit
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // The click handler is attached on every request, since event subscriptions are not
            // kept between postbacks.
            wucButtonConfirm.OnButtonClick += new Web.WebUserControls.wucButton.ButtonClickEvent(wucButton_OnCommand);
            // Registers the client-side progress box function that the Confirm run later drives.
            ProgressBox.ProgressMessageBoxJavascriptFunction(this, Resource.GetString("ProgressBoxTitle"), "", "Confirm");
        }
        #endregion
        #region OnLoad
        protected void Page_Load(object sender, EventArgs e)
        {
            // Defaults, lists and session cleanup are set up only on the first request, so values
            // the user typed survive postbacks.
            if (!IsPostBack)
            {
                BindReport();
                wucButtonConfirm.InitButton("Confirm", "", Web.WebUserControls.wucButton.eType.Normal, Web.WebUserControls.wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", Web.WebUserControls.wucButton.eType.Normal, Web.WebUserControls.wucButton.eState.Enable);
                wucButtonCancel.OnClick = Window.GetCloseScript();

                ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToScreen"), ((byte)Web.eReportSendTo.Screen).ToString()));
                if (Global.ApplicationWorkingModel != eApplicationWorkingModel.SaaS) ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToPrinter"), ((byte)Web.eReportSendTo.Printer).ToString()));
                ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToFile"), ((byte)Web.eReportSendTo.File).ToString()));
                ddlSendTo.SelectedValue = ((byte)Web.eReportSendTo.Screen).ToString();

                txtFromDate.Focus();
                // Run counter. ProcessReport raises it for each run to give every export and
                // viewer window a distinct name.
                ViewState["fabricationControlFabricationWindowID"] = 0;

                // Drops sub-sub-family help-list filters left in Session by an earlier visit, so
                // ApplySubSubFamilyFilter below finds nothing to reapply.
                Session.Remove("FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery");
                Session.Remove("FamilyReport.wucHelpListFromSubSubFamilyCode.TitleOrResourceID");
                Session.Remove("FamilyReport.wucHelpListToSubSubFamilyCode.CustomQuery");
                Session.Remove("FamilyReport.wucHelpListToSubSubFamilyCode.TitleOrResourceID");

                Session.Remove("FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery");
                Session.Remove("FamilyReport.wucHelpListFromSubSubFamilyCode.TitleOrResourceID");
                Session.Remove("FamilyReport.wucHelpListToSubSubFamilyCode.CustomQuery");
                Session.Remove("FamilyReport.wucHelpListToSubSubFamilyCode.TitleOrResourceID");
                // Suggested period: from 1 January of the working date's year up to the working
                // date. For example, a working date of 15 March gives 1 January to 15 March.
                DateTime currentDateTime = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);
                txtFromDate.Text = new DateTime(currentDateTime.Year, 1, 1).ToShortDateString();
                txtToDate.Text = currentDateTime.ToShortDateString();

                // The custom-layout selector is shown only when the company has its own version of
                // this report. In that case the second entry is preselected.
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

                ddlOrder.Items.Add(new ListItem(Resource.GetString("ReportOrderByCode"), ((byte)ReportTools.eOrderBy.Code).ToString()));
                ddlOrder.Items.Add(new ListItem(Resource.GetString("ReportOrderByDesignation"), ((byte)ReportTools.eOrderBy.Designation).ToString()));

                HtmlImage AjaxProgress = (HtmlImage)UpdateProgress1.FindControl("AjaxProgress");
                if (AjaxProgress != null) AjaxProgress.Src = string.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);

                // Applies the form layout for the default Screen destination, just as a user's
                // change of destination would.
                ddlSendTo_SelectedIndexChanged(null, null);
            }
            // Help lists are tied to their text boxes on every request, postbacks included.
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

            // Reapplies the sub-family and sub-sub-family help-list filters stored in Session,
            // which the controls would otherwise lose on a postback.
            ApplySubFamilyFilter();
            ApplySubSubFamilyFilter();

            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        #endregion
        #endregion

        #region Methods

        /// <summary>
        /// Copies a line or component into a new report row. The code and designation are indented
        /// by three spaces per level: level 0 gets none and level 2 gets six. The quantity is
        /// signed by the operation type.
        /// </summary>
        private void AddArticleValues(cArticleMovement documentDetailComponent, string ReportOperationType, string FormattedDocumentInfo, string formattedDocumentGroupOrder, DateTime DocumentDate, string articleLevel, int Level)
        {
            string levelPrefix = "";
            if (Level > 0)
            {
                levelPrefix = new String(' ', (Level) * 3);
            }

            cArticleMovement stockMovement = new cArticleMovement()
            {
                ArticleCode = levelPrefix + documentDetailComponent.ArticleCode,
                ArticleDesignation = levelPrefix + documentDetailComponent.ArticleDesignation,
                FamilyCode = documentDetailComponent.FamilyCode,
                FamilyDesignation = documentDetailComponent.FamilyDesignation,
                SubFamilyCode = documentDetailComponent.SubFamilyCode,
                SubFamilyDesignation = documentDetailComponent.SubFamilyDesignation,
                SubSubFamilyCode = documentDetailComponent.SubSubFamilyCode,
                SubSubFamilyDesignation = documentDetailComponent.SubSubFamilyDesignation,
                UnitCode = documentDetailComponent.UnitCode,
                Document = FormattedDocumentInfo,
                formattedDocumentGroupOrder = formattedDocumentGroupOrder,
                DocumentDate = DocumentDate.ToShortDateString(),
                WarehouseSourceCode = documentDetailComponent.WarehouseSourceCode,
                isMainArticle = documentDetailComponent.isMainArticle,
                reportArticleLevel = articleLevel,
            };

            // The new row's Quantity starts at 0. A "+" gives the source quantity, a "-" gives its
            // negative, and any other operation type leaves it at 0.
            if (ReportOperationType == "+")
            {
                stockMovement.Quantity += documentDetailComponent.Quantity;
            }
            else if (ReportOperationType == "-")
            {
                stockMovement.Quantity -= documentDetailComponent.Quantity;
            }

            listArticleMovements.Add(stockMovement);
        }

        /// <summary>
        /// Lists the lines of the fabrication documents of the chosen period, warehouses and
        /// terminals whose article is in the chosen ranges: the article made, entering or leaving
        /// stock as its line says, and, when asked, the components it took, moving the other way,
        /// grouped by document, and runs the report into rpt; the caller prints or exports it.
        /// </summary>
        private void runRpt(DorneTiaDataContext reportCompanyDatabase)
        {
            // Empty boxes get wide defaults, so a blank limit means no limit. An empty From
            // article needs none, because every code compares as at least "". These defaults match
            // BindReport's.
            articleToCode = articleToCode.OrIfEmpty("ZZZZZZZZZZZZZZZZZZZZZ");
            familyFromCode = familyFromCode.OrIfEmpty("0");
            familyToCode = familyToCode.OrIfEmpty("999999");
            subFamilyFromCode = subFamilyFromCode.OrIfEmpty("0");
            subFamilyToCode = subFamilyToCode.OrIfEmpty("999999");
            subSubFamilyFromCode = subSubFamilyFromCode.OrIfEmpty("0");
            subSubFamilyToCode = subSubFamilyToCode.OrIfEmpty("999999");
            warehouseFromCode = warehouseFromCode.OrIfEmpty("0");
            warehouseToCode = warehouseToCode.OrIfEmpty("9999");
            terminalFromCode = terminalFromCode.OrIfEmpty("0");
            terminalToCode = terminalToCode.OrIfEmpty("9999");
            quantityFormat = Global.GetQuantityStringFormat(generalConfiguration.QuantityNumberOfDecimals);
            // Decimal places come from the local currency, which is read from CompanyDatabase
            // rather than from the report database.
            valueFormat = Global.GetValueStringFormat(GetSelectedCurrency(generalConfiguration.LocalCurrencyID).ArticleDecimals);

            // Family codes are converted before the query. Non-numeric text throws here, and
            // ProcessReport catches it and shows the running error.
            int familyFrom = Convert.ToInt32(familyFromCode), familyTo = Convert.ToInt32(familyToCode);
            // Only undeleted fabrication lines are kept. The dates run from fromDate inclusive to
            // toDate exclusive.
            var lines = reportCompanyDatabase.ViewReportDocumentDetails.Where(vrdd => vrdd.TransactionType == (byte)eTransactionType.Fabrication && vrdd.IsDeleted == false &&
                                                                              vrdd.DocumentDate >= fromDate && vrdd.DocumentDate < toDate &&
                                                                              string.Compare(vrdd.ArticleCode, articleFromCode) >= 0 && string.Compare(vrdd.ArticleCode, articleToCode) <= 0 &&
                                                                              vrdd.FamilyCode >= familyFrom && vrdd.FamilyCode <= familyTo);
            // Each narrower filter is added only when its range differs from the default. A line
            // with no sub-family code would fail the range test, so such lines drop out only once
            // a real range is typed.
            if (subFamilyFromCode != "0" || subFamilyToCode != "999999")
            {
                int subFamilyFrom = Convert.ToInt32(subFamilyFromCode), subFamilyTo = Convert.ToInt32(subFamilyToCode);
                lines = lines.Where(vrdd => vrdd.SubFamilyCode >= subFamilyFrom && vrdd.SubFamilyCode <= subFamilyTo);
            }
            if (subSubFamilyFromCode != "0" || subSubFamilyToCode != "999999")
            {
                int subSubFamilyFrom = Convert.ToInt32(subSubFamilyFromCode), subSubFamilyTo = Convert.ToInt32(subSubFamilyToCode);
                lines = lines.Where(vrdd => vrdd.SubSubFamilyCode >= subSubFamilyFrom && vrdd.SubSubFamilyCode <= subSubFamilyTo);
            }
            if (warehouseFromCode != "0" || warehouseToCode != "9999")
            {
                // Warehouse codes are converted to short, so a typed value above 32767 throws, and
                // ProcessReport reports the running error.
                short warehouseFrom = Convert.ToInt16(warehouseFromCode), warehouseTo = Convert.ToInt16(warehouseToCode);
                lines = lines.Where(vrdd => vrdd.WarehouseSourceCode >= warehouseFrom && vrdd.WarehouseSourceCode <= warehouseTo);
            }
            if (terminalFromCode != "0" || terminalToCode != "9999")
            {
                int terminalFrom = Convert.ToInt32(terminalFromCode), terminalTo = Convert.ToInt32(terminalToCode);
                lines = lines.Where(vrdd => vrdd.TerminalCode >= terminalFrom && vrdd.TerminalCode <= terminalTo);
            }
            // Ordering by date and then by document header keeps each document's lines together.
            // Within a document, lines follow the chosen code or designation order, and the
            // counters below keep that order in the sort key.
            var orderedLines = lines.OrderBy(vrdd => vrdd.DocumentDate).ThenBy(vrdd => vrdd.DocumentHeaderID);
            orderedLines = Convert.ToByte(ddlOrder.SelectedValue) == (byte)ReportTools.eOrderBy.Designation ? orderedLines.ThenBy(vrdd => vrdd.ArticleDesignation) : orderedLines.ThenBy(vrdd => vrdd.ArticleCode);

            listArticleMovements.Clear();
            int documentCounter = 0, lineCounter = 0, lastDocumentHeaderID = 0;
            foreach (ViewReportDocumentDetail line in orderedLines.ToList())
            {
                // A new header ID starts the next document number and restarts line numbering at
                // 1.
                if (line.DocumentHeaderID != lastDocumentHeaderID)
                {
                    documentCounter++;
                    lineCounter = 0;
                    lastDocumentHeaderID = line.DocumentHeaderID;
                }
                lineCounter++;
                string documentOrder = documentCounter.ToString().PadLeft(MAIN_COUNTER_FORMAT_SIZE, '0');
                string lineLevel = documentOrder + lineCounter.ToString().PadLeft(COMPONENT_COUNTER_FORMAT_SIZE, '0');
                string documentInfo = line.DocumentTypeCode + " " + line.DocumentNumber;

                AddArticleValues(new cArticleMovement()
                {
                    ID = line.DocumentDetailID,
                    ArticleCode = line.ArticleCode,
                    ArticleDesignation = line.ArticleDesignation,
                    FamilyCode = line.FamilyCode,
                    FamilyDesignation = line.FamilyDesignation,
                    SubFamilyCode = line.SubFamilyCode,
                    SubFamilyDesignation = line.SubFamilyDesignation ?? "",
                    SubSubFamilyCode = line.SubSubFamilyCode,
                    SubSubFamilyDesignation = line.SubSubFamilyDesignation ?? "",
                    UnitCode = line.UnitCode,
                    ArticleType = (eArticleType)line.ArticleType,
                    Quantity = line.Quantity,
                    BaseQuantity = line.BaseQuantity,
                    WarehouseSourceCode = line.DocumentDetailSourceWarehouseCode ?? line.WarehouseSourceCode,
                    isMainArticle = true
                }, line.StockTransactionType, documentInfo, documentOrder, line.DocumentDate, lineLevel, 0);

                // The components move stock the other way from the article made of them.
                if (cbShowComposition.Checked)
                {
                    // Only "+" and "-" are swapped. Any other value is passed through unchanged,
                    // so AddArticleValues gives those components a quantity of 0.
                    string componentOperationType = line.StockTransactionType == "+" ? "-" : line.StockTransactionType == "-" ? "+" : line.StockTransactionType;
                    // A null parent starts from the line's top-level components, at indentation
                    // level 1.
                    AddComponentValues(reportCompanyDatabase, line.DocumentDetailID, null, componentOperationType, documentInfo, documentOrder, line.DocumentDate, lineLevel, 1);
                }
            }

            // Loads the standard layout or, when the custom selector's value is 1, the company's
            // own version.
            ReportMethod.LoadLayout(rpt, PathTools.GetFullReportName(PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, report, Convert.ToByte(ddlCustomReport.SelectedValue) == 1));
            rpt.Document.Printer.PrinterName = "";
            // Sorting by the level key places every component directly after the article or
            // component that used it.
            rpt.DataSource = listArticleMovements.OrderBy(m => m.reportArticleLevel).ToList();
            rpt.Restart();

            ResourceTools.SetResource(Resource, rpt);
            ReportMethod.SetReportLabelContent(rpt, "lblHeader", CurrentSession.Company.ComercialDesignation);
            ReportMethod.SetReportLabelContent(rpt, "lblDateTime", DateTime.Now.ToString());
            ReportMethod.SetReportLabelContent(rpt, "lblQuantityFormat", quantityFormat);
            ReportMethod.SetReportLabelContent(rpt, "lblValueFormat", valueFormat);

            // The filter summary shows the ranges with defaults already filled in, so blank boxes
            // appear as 0 to 999999 and so on.
            ReportMethod.ClearDynamicQuery();
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromDate") + " " + txtFromDate.Text + " " + Resource.GetString("ReportToDate") + " " + txtToDate.Text);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromArticle") + " " + articleFromCode + " " + Resource.GetString("ReportToArticle") + " " + articleToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromFamily") + " " + familyFromCode + " " + Resource.GetString("ReportToFamily") + " " + familyToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromSubFamily") + " " + subFamilyFromCode + " " + Resource.GetString("ReportToSubFamily") + " " + subFamilyToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromSubSubFamily") + " " + subSubFamilyFromCode + " " + Resource.GetString("ReportToSubSubFamily") + " " + subSubFamilyToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromWarehouseCode") + " " + warehouseFromCode + " " + Resource.GetString("ReportToWarehouse") + " " + warehouseToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromTerminal") + " " + terminalFromCode + " " + Resource.GetString("ReportToTerminal") + " " + terminalToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportShowComposition") + ": " + (cbShowComposition.Checked ? Resource.GetString("ReportYes") : Resource.GetString("ReportNo")));
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportOrderBy") + " " + ddlOrder.SelectedItem.Text);
            // Notes in the summary when the data came from a read-only database, as chosen by
            // ProcessReport.
            if (IsReadOnlyDatabase(reportCompanyDatabase))
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportUsingReadOnlyDatabase"));
            }
            ReportMethod.ApplyDynamicQuery(rpt);

            rpt.Run(false);
        }

        /// <summary>
        /// Adds the components a document line's article took under the given composition row
        /// (none: the line's own components), each one level deeper, and below each the
        /// components of a composed component.
        /// </summary>
        private void AddComponentValues(DorneTiaDataContext reportCompanyDatabase, int documentDetailID, int? parentCompositionID, string reportOperationType, string documentInfo, string documentOrder, DateTime documentDate, string parentLevel, int level)
        {
            // Numbering restarts at 1 for each parent, so siblings get 001, 002 and so on after
            // the parent's key.
            int componentCounter = 0;
            IQueryable<ViewReportDocumentDetailComposition> components = reportCompanyDatabase.ViewReportDocumentDetailCompositions.Where(vrcm => vrcm.DocumentDetailID == documentDetailID);
            // With a parent ID, only that composition's children are kept. Without one, only
            // top-level compositions of the document line are kept.
            components = parentCompositionID.HasValue ? components.Where(vrcm => vrcm.ParentDocumentDetailCompositionID == parentCompositionID.Value) : components.Where(vrcm => vrcm.ParentDocumentDetailCompositionID == null);
            foreach (ViewReportDocumentDetailComposition component in components.OrderBy(vrcm => vrcm.ID).ToList())
            {
                componentCounter++;
                string componentLevel = parentLevel + componentCounter.ToString().PadLeft(COMPONENT_COUNTER_FORMAT_SIZE, '0');
                // Each component's source warehouse is looked up by ID. A missing warehouse shows
                // as code 0.
                Warehouse warehouse = reportCompanyDatabase.Warehouses.FirstOrDefault(w => w.ID == component.SourceWarehouseID);

                // Component quantity is the per-unit quantity times the parent's total. For
                // example, 0.5 per unit for 4 units gives 2. The base quantity also multiplies by
                // the unit's absolute value.
                AddArticleValues(new cArticleMovement()
                {
                    ID = component.ID,
                    ArticleCode = component.ArticleCode,
                    ArticleDesignation = component.ArticleDesignation,
                    FamilyCode = component.FamilyCode,
                    FamilyDesignation = component.FamilyDesignation,
                    SubFamilyCode = component.SubFamilyCode,
                    SubFamilyDesignation = component.SubFamilyDesignation ?? "",
                    SubSubFamilyCode = component.SubSubFamilyCode,
                    SubSubFamilyDesignation = component.SubSubFamilyDesignation ?? "",
                    UnitCode = component.UnitCode,
                    ArticleType = (eArticleType)component.ArticleType,
                    Quantity = component.Quantity * component.ParentTotalQuantity,
                    BaseQuantity = component.Quantity * component.ParentTotalQuantity * component.UnitAbsoluteValue,
                    WarehouseSourceCode = warehouse == null ? 0 : warehouse.WarehouseCode,
                    isMainArticle = false
                }, reportOperationType, documentInfo, documentOrder, documentDate, componentLevel, level);

                // Recurses one level deeper under this component. The recursion ends when a
                // component has no child compositions.
                AddComponentValues(reportCompanyDatabase, documentDetailID, component.ID, reportOperationType, documentInfo, documentOrder, documentDate, componentLevel, level + 1);
            }
        }

        private void wucButton_OnCommand(string command, string argument)
        {
            // Only the Confirm command runs the report. Other commands do nothing.
            if (command == "Confirm")
            {
                // Opens the progress box in the browser before the work starts. The worker thread
                // updates it afterwards.
                ScriptManager.RegisterStartupScript(this, this.GetType(), "ProgressBox", string.Format(ProgressBox.GetMessageBoxProgressScript(this, ""), command), true);
                PageRequest = this.Page.Request;
                // The report runs on another thread, so this request returns at once and
                // ProcessReport reports back only through ProgressBox.
                Global.CallMethodInANewThread(new System.Threading.ThreadStart(ProcessReport));
                return;
            }
        }

        /// <summary>
        /// Reads the form, runs the report, then prints it or exports it and opens a viewer window.
        /// Any failure is logged and shown as an error in the progress box instead of being thrown.
        /// </summary>
        private void ProcessReport()
        {
            string sComplentaryScript = "";

            ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, 2, 0, Resource.GetString("ReportProgressBoxPreparing"), false, true);

            // Parâmetros
            fromDate = WebUIBaseDefinitions.ConvertToDateTime(txtFromDate.Text, SqlDateTime.MinValue.Value).Value;
            // An empty or unreadable To date falls back to one day before SqlDateTime's maximum,
            // so adding a day stays in range. A typed 31/12 gives an exclusive end at 00:00 on 1
            // January.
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
            terminalFromCode = txtTerminalFromCode.Text;
            terminalToCode = txtTerminalToCode.Text;

            // Each run gets the next number, which goes into the export call and the viewer
            // window's name.
            ViewState["fabricationControlFabricationWindowID"] = (int)ViewState["fabricationControlFabricationWindowID"] + 1;

            // Obtém a base de dados do relatório que se pretende correr
            DorneTia.DorneTiaDataContext dbFilter = GetReadOnlyDatabase(toDate.AddDays(-1));
            Exception bError = null;


            // Invoca o relatório
            try
            {
                // Errors while building the report are kept, not thrown, so the progress box can
                // be set to an error state below.
                runRpt(dbFilter);
            }
            catch (Exception ex)
            {
                bError = ex;

            }

            ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, 2, 1, Resource.GetString("ReportProgressBoxPrinting"), false, true);

            // Processa o preenchimento do resultado
            if (bError == null)
            {

                // Gerar preenchimento dependendo do destino selecionado
                Exception exportError = null;
                // Printer output goes to the terminal's report printer. Screen and File go through
                // exportRpt with the chosen document format.
                if (Convert.ToByte(ddlSendTo.SelectedValue) == (byte)Web.eReportSendTo.Printer)
                {
                    exportError = ReportMethod.printRpt(rpt, CurrentSession.TerminalConfiguration.PrinterReports);
                }
                else
                {
                    exportError = ReportMethod.exportRpt(CurrentSession.Company,
                                                         CurrentSession.TerminalConfiguration,
                                                         CurrentSession.Path,
                                                         (Web.eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue),
                                                         (Web.ReportTools.eDocumentFormat)Convert.ToByte(ddlDocType.SelectedValue),
                                                         CurrentSession.TerminalConfiguration.DefaultZoomReports,
                                                         rpt,
                                                         report,
                                                         CurrentSession.TerminalConfiguration.Code,
                                                         (int)ViewState["fabricationControlFabricationWindowID"]
                                                         );
                    // A viewer window script is prepared only after a successful export. Its name
                    // includes the run number so each run opens its own window.
                    if (exportError == null)
                    {
                        sComplentaryScript = cWindow.CleanOpenWindowScript(ReportMethod.GetOpenReportWindowScript(
                            this,
                            "ViewReport" + report + ViewState["fabricationControlFabricationWindowID"], "|FabricationControlFabricationReport",
                            ReportMethod.FullHTTPExportFilename,
                            false,
                            null));
                    }
                }

                // The report and helper are released once output is produced. Because the page
                // object and its fields are created anew on each request, a later run gets fresh
                // instances.
                rpt.Dispose();
                rpt = null;
                ReportMethod = null;

                if (exportError != null)
                {
                    this.LogTools.Add(Web.LogTools.eType.FatalError, exportError.Message, Global.GetFormatedException(exportError, PageRequest), null);
                    ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Error, -1, -1, (Convert.ToByte(ddlSendTo.SelectedValue) == (byte)Web.eReportSendTo.Printer) ? Resource.GetString("ReportErrorPrinting") : Resource.GetString("ReportErrorRunning"), false, false);
                    return;
                }
            }
            else
            {
                this.LogTools.Add(Web.LogTools.eType.FatalError, bError.Message, Global.GetFormatedException(bError, PageRequest), null);
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Error, -1, -1, Resource.GetString("ReportErrorRunning"), false, false);
                return;
            }

            // Closes the progress box, first running the viewer script when an export produced
            // one.
            if (!string.IsNullOrEmpty(sComplentaryScript))
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.ExecuteScriptAndClose, 2, 2, "", false, false, sComplentaryScript);
            else
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Close, 2, 2, "", false, false, "");
        }

        #region GetSelectedCurrency
        /// <summary>
        /// Returns the currency with the given ID from the company database, or null when there is
        /// none.
        /// </summary>
        private DorneTia.Currency GetSelectedCurrency(int currencyID)
        {
            IQueryable<DorneTia.Currency> getSelectedCurrency = from c in CompanyDatabase.Currencies
                                                                              where c.ID == currencyID
                                                                              select c;
            if (getSelectedCurrency.Any() == false) return null;
            return getSelectedCurrency.First();
        }
        #endregion

        #region Filter
        #region Family
        /// <summary>
        /// Typing a From family copies it into To, which makes a single-family choice. Focus then
        /// moves to the To box.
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
            if (txtFromSubFamilyCode.Enabled) txtToFamilyCode.Focus();
        }

        /// <summary>
        /// Sub-family boxes are enabled only when From and To name the same existing family. The
        /// code is compared as text, so "007" does not match family 7.
        /// </summary>
        private void ChangedFamilyFilter()
        {
            Family familyFilter = null;
            if (txtFromFamilyCode.Text.Length > 0 && txtFromFamilyCode.Text == txtToFamilyCode.Text)
            {
                IQueryable<Family> findFamily;
                findFamily = from f in CompanyDatabase.Families
                             where f.FamilyCode.ToString() == txtFromFamilyCode.Text
                             select f;
                if (findFamily.Any() == true) familyFilter = findFamily.First();
            }
            txtFromSubFamilyCode.Enabled = (familyFilter != null);
            wucHelpListFromSubFamilyCode.Visible = (familyFilter != null);
            txtToSubFamilyCode.Enabled = (familyFilter != null);
            wucHelpListToSubFamilyCode.Visible = (familyFilter != null);
            // The lower levels are always cleared. runRpt then turns the empty boxes into default
            // ranges, so no stale sub-family filter survives a family change.
            txtFromSubFamilyCode.Text = "";
            txtToSubFamilyCode.Text = "";
            txtFromSubSubFamilyCode.Text = "";
            txtToSubSubFamilyCode.Text = "";
            txtFromSubSubFamilyCode.Enabled = false;
            wucHelpListFromSubSubFamilyCode.Visible = false;
            txtToSubSubFamilyCode.Enabled = false;
            wucHelpListToSubSubFamilyCode.Visible = false;
            if (familyFilter != null)
            {
                // The help-list filter is kept in Session so that ApplySubFamilyFilter can restore
                // it on every later postback.
                Session["FamilyReport.wucHelpListFromSubFamilyCode.CustomQuery"] = string.Format("FamilyID={0}", familyFilter.ID);
                Session["FamilyReport.wucHelpListFromSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString("ReportFamilyFilterFromSubFamilyCodeHelp", familyFilter.Designation);
                Session["FamilyReport.wucHelpListToSubFamilyCode.CustomQuery"] = string.Format("FamilyID={0}", familyFilter.ID);
                Session["FamilyReport.wucHelpListToSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString("ReportFamilyFilterToSubFamilyCodeHelp", familyFilter.Designation);
                ApplySubFamilyFilter();
            }
        }

        /// <summary>
        /// Does nothing until ChangedFamilyFilter has stored a query. After that it reapplies the
        /// stored family filter and title to both sub-family help lists.
        /// </summary>
        private void ApplySubFamilyFilter()
        {
            if (Session["FamilyReport.wucHelpListFromSubFamilyCode.CustomQuery"] == null) return;
            wucHelpListFromSubFamilyCode.CustomQuery = Session["FamilyReport.wucHelpListFromSubFamilyCode.CustomQuery"].ToString();
            wucHelpListFromSubFamilyCode.TitleOrResourceID = Session["FamilyReport.wucHelpListFromSubFamilyCode.TitleOrResourceID"].ToString();
            wucHelpListFromSubFamilyCode.Update();
            wucHelpListToSubFamilyCode.CustomQuery = Session["FamilyReport.wucHelpListToSubFamilyCode.CustomQuery"].ToString();
            wucHelpListToSubFamilyCode.TitleOrResourceID = Session["FamilyReport.wucHelpListToSubFamilyCode.TitleOrResourceID"].ToString();
            wucHelpListToSubFamilyCode.Update();
        }

        protected void txtFromSubFamilyCode_TextChanged(object sender, EventArgs e)
        {
            txtToSubFamilyCode.Text = txtFromSubFamilyCode.Text;
            ChangedSubFamilyFilter();
            txtToSubFamilyCode.Focus();
        }
        protected void txtToSubFamilyCode_TextChanged(object sender, EventArgs e)
        {
            ChangedSubFamilyFilter();
            if (txtFromSubFamilyCode.Enabled) txtToFamilyCode.Focus();
        }
        /// <summary>
        /// Sub-sub-family boxes are enabled only when the family in the From box exists and From
        /// and To name the same sub-family within that family.
        /// </summary>
        private void ChangedSubFamilyFilter()
        {
            Family family = null;
            SubFamily subFamilyFilter = null;

            IQueryable<Family> findFamily;
            findFamily = from f in CompanyDatabase.Families
                         where f.FamilyCode.ToString() == txtFromFamilyCode.Text
                         select f;
            if (findFamily.Any() == true) family = findFamily.First();

            // The sub-family is matched by code within the found family, because the same code may
            // exist under other families.
            if (family != null && txtFromSubFamilyCode.Text.Length > 0 && txtFromSubFamilyCode.Text == txtToSubFamilyCode.Text)
            {
                IQueryable<SubFamily> findSubFamilyCode;
                findSubFamilyCode = from sf in CompanyDatabase.SubFamilies
                                    where sf.Code.ToString() == txtFromSubFamilyCode.Text && sf.FamilyID == family.ID
                                    select sf;
                if (findSubFamilyCode.Any() == true) subFamilyFilter = findSubFamilyCode.First();
            }
            txtFromSubSubFamilyCode.Enabled = (subFamilyFilter != null);
            wucHelpListFromSubSubFamilyCode.Visible = (subFamilyFilter != null);
            txtToSubSubFamilyCode.Enabled = (subFamilyFilter != null);
            wucHelpListToSubSubFamilyCode.Visible = (subFamilyFilter != null);
            txtFromSubSubFamilyCode.Text = "";
            txtToSubSubFamilyCode.Text = "";
            // The sub-sub-family help lists are then limited to this sub-family, and their titles
            // name both the family and the sub-family.
            if (subFamilyFilter != null)
            {
                Session["FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery"] = string.Format("SubFamilyID={0}", subFamilyFilter.ID);
                Session["FamilyReport.wucHelpListFromSubSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString("ReportFamilyFilterFromSubSubFamilyCodeHelp", family.Designation, subFamilyFilter.Designation);
                Session["FamilyReport.wucHelpListToSubSubFamilyCode.CustomQuery"] = string.Format("SubFamilyID={0}", subFamilyFilter.ID);
                Session["FamilyReport.wucHelpListToSubSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString("ReportFamilyFilterToSubSubFamilyCodeHelp", family.Designation, subFamilyFilter.Designation);
                ApplySubSubFamilyFilter();
            }

        }
        /// <summary>
        /// Does nothing while no sub-sub-family query is stored. Page_Load removes these keys on
        /// the first request.
        /// </summary>
        private void ApplySubSubFamilyFilter()
        {
            if (Session["FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery"] == null) return;
            wucHelpListFromSubSubFamilyCode.CustomQuery = Session["FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery"].ToString();
            wucHelpListFromSubSubFamilyCode.TitleOrResourceID = Session["FamilyReport.wucHelpListFromSubSubFamilyCode.TitleOrResourceID"].ToString();
            wucHelpListFromSubSubFamilyCode.Update();
            wucHelpListToSubSubFamilyCode.CustomQuery = Session["FamilyReport.wucHelpListToSubSubFamilyCode.CustomQuery"].ToString();
            wucHelpListToSubSubFamilyCode.TitleOrResourceID = Session["FamilyReport.wucHelpListToSubSubFamilyCode.TitleOrResourceID"].ToString();
            wucHelpListToSubSubFamilyCode.Update();
        }

        /// <summary>
        /// Copies the From sub-sub-family into To, matching the other levels. No filter is narrowed
        /// below this level.
        /// </summary>
        protected void txtFromSubSubFamilyCode_TextChanged(object sender, EventArgs e)
        {
            txtToSubSubFamilyCode.Text = txtFromSubSubFamilyCode.Text;
            txtToSubSubFamilyCode.Focus();
        }
        #endregion
        #endregion

        #region Preview
        #region ddlSendTo_SelectedIndexChanged
        /// <summary>
        /// Resizes the form and shows or hides the export row and format list for the chosen
        /// destination. The export row and format list are passed by reference.
        /// </summary>
        protected void ddlSendTo_SelectedIndexChanged(object sender, EventArgs e)
        {
            Web.ReportTools.ReportMethods.SetReportsFormWindowSize(640, 330, this, PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, report, (Web.eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue),
                ref exportRow, ref ddlDocType, ReportMethod, panelFormFields);
        }
        #endregion
        #region BindReport
        /// <summary>
        /// Sets the form's default ranges. runRpt uses the same values as its defaults, and it
        /// skips the optional filters when they are left unchanged.
        /// </summary>
        private void BindReport()
        {
            txtFromFamilyCode.Text = 0.ToString();
            txtToFamilyCode.Text = 999999.ToString();
            txtFromSubFamilyCode.Text = 0.ToString();
            txtToSubFamilyCode.Text = 999999.ToString();
            txtFromSubSubFamilyCode.Text = 0.ToString();
            txtToSubSubFamilyCode.Text = 999999.ToString();
            txtArticleFromCode.Text = "";
            txtArticleToCode.Text = "ZZZZZZZZZZZZZZZZZZZZZ";
            txtWarehouseFromCode.Text = "0";
            txtWarehouseToCode.Text = "9999";
            txtTerminalFromCode.Text = "0";
            txtTerminalToCode.Text = "9999";
        }
        #endregion

        #endregion
        #endregion
    }
}
