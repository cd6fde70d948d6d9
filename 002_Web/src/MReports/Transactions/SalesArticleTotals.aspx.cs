/*
 * Backs a web page that totals closed customer sale lines per article and prints or exports them
 * as an ActiveReports document. ProcessReport copies the filter boxes into fields and calls runRpt
 * on a database chosen by the end date. It then prints or exports the report and moves the
 * progress box through its preparing, printing and closing or error states. runRpt fills empty
 * ranges with broad bounds and narrows a LINQ query only where a range differs from those bounds,
 * hands each line or composition component to AddArticleValues, then sorts listArticleMovements,
 * binds it and writes the labels and filter summary. The text-changed handlers chain the family,
 * sub-family and sub-sub-family boxes and keep the help-list queries in Session, and BindReport
 * writes the same bounds that runRpt compares against.
 */
using DataDynamics.ActiveReports;
using DevExpress.Web;
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.Web.UI.WebControls;
using WM4CD = DorneTia;
using Web.WebUserControls;


namespace Web.MReports.Transactions
{
    #region Class: cSalesArticleTotals

   
    public partial class SalesArticleTotals : Web.WebUIBasePage
    {
        #region Variables

            #region Report Constants

            /// <summary>
            /// The report document that runRpt fills and ProcessReport prints or exports.
            /// ProcessReport disposes it and sets it to null after output, so one page instance
            /// serves a single run.
            /// </summary>
            private ActiveReport rpt = new ActiveReport();
            /// <summary>
            /// Helper used for layout loading, labels, the filter summary and output. It is set to
            /// null together with rpt once output is done.
            /// </summary>
            private ReportTools.ReportMethods ReportMethod = new ReportTools.ReportMethods();

            /// <summary>
            /// Used as the layout name and the export name. runRpt switches it to
            /// "SalesArticleTotalsByUnit" when grouping by unit, before the layout is loaded, so
            /// the export in ProcessReport uses the by-unit name as well.
            /// </summary>
            private string report       = "SalesArticleTotals";

            /// <summary>
            /// Range bounds are copied from the text boxes by ProcessReport. runRpt replaces empty
            /// ones with broad bounds and filters only when a pair differs from them. Numeric
            /// bounds go through Convert.ToInt32, so non-numeric text throws inside runRpt and
            /// ProcessReport reports a failed run.
            /// </summary>
            private string familyFromCode = "";
            private string familyToCode = "";
            private string subFamilyFromCode = "";
            private string subFamilyToCode = "";
            private string subSubFamilyFromCode = "";
            private string subSubFamilyToCode = "";

            /// <summary>
            /// Article codes are compared as strings. An empty From code stays "", which sorts
            /// before any code, so it sets no lower limit.
            /// </summary>
            private string articleFromCode = "";
            private string articleToCode = "";

            private string warehouseFromCode = "";
            private string warehouseToCode = "";

            private string terminalFromCode = "";
            private string terminalToCode = "";

            private string customerFromCode = "";
            private string customerToCode = "";

            private string userFromCode = "";
            private string userToCode = "";

            private string salesPersonFromCode = "";
            private string salesPersonToCode = "";

            /// <summary>
            /// Set from cbGroupedByFamily in ProcessReport. In runRpt it adds the family,
            /// sub-family and sub-sub-family sort keys between the unit key and the article key.
            /// </summary>
            private bool groupedByFamily = true;

            /// <summary>
            /// Read only when the currency choice is not the installation values. runRpt then looks
            /// the report currency up by this code.
            /// </summary>
            private string currencyCode = "";

            #endregion

            #region Report member variables

            //Members to reduce number of queries
            private Dictionary<int, WM4CD.Unit> dicUnitCache = new Dictionary<int, WM4CD.Unit>();

            /// <summary>
            /// One report row for an article movement. Besides the copied line values it keeps a
            /// private list of prices, and the mode and median of that list are worked out again on
            /// every read.
            /// </summary>
            private class cArticleMovement
            {
                #region Public attributes

                /// <summary>
                /// Plain fields rather than properties. For composition components runRpt stores
                /// the component record ID in ID, while normal lines leave it at 0.
                /// </summary>
                public int ID;
                public int ArticleID;
                public eArticleType ArticleType;
                public string ArticleCode { get; set; }
                public string ArticleDesignation { get; set; }
                public int FamilyCode { get; set; }
                public string FamilyDesignation { get; set; }
                public int? SubFamilyCode { get; set; }
                public string SubFamilyDesignation { get; set; }
                public int? SubSubFamilyCode { get; set; }
                public string SubSubFamilyDesignation { get; set; }
                public string BaseUnitCode { get; set; }
                public string BaseUnitDesignation { get; set; }
                public string StockUnitCode { get; set; }
                public string StockUnitDesignation { get; set; }
                /// <summary>
                /// None of the initializers in runRpt set the stock unit values. The by-unit sort
                /// key reads StockUnitCode or StockUnitDesignation.
                /// </summary>
                public double StockUnitAbsoluteValue { get; set; }
                public decimal Discount1 { get; set; }
                public decimal Discount2 { get; set; }
                /// <summary>
                /// Quantity is in the line's own unit, and BaseQuantity is that quantity times the
                /// unit's absolute value. For example, 3 units with an absolute value of 12 give a
                /// BaseQuantity of 36.
                /// </summary>
                public double Quantity { get; set; }
                public double BaseQuantity { get; set; }
                public double StockUnitQuantity { get; set; }
                /// <summary>
                /// For normal lines this holds the amount already converted into the report
                /// currency, with or without taxes as chosen. For components it holds the component
                /// total without taxes times the parent quantity.
                /// </summary>
                public decimal Total { get; set; }
                public int EntityCode { get; set; }
                public string Document { get; set; }
                public string DocumentDate { get; set; }
                // Valor de Custo Médio do artigo na data do movimento
                public decimal ArticleASP { get; set; }

                // Moda - Valor mais praticado
                public decimal ArticleMode {
                    // Groups equal prices and takes the largest group. Both LINQ steps keep the
                    // source order on ties, so the price seen first wins: for 2, 3, 3, 2 both
                    // groups count 2 and the result is 2. An empty list gives 0.
                    get {
                        return priceList.Any()
                            ? priceList
                                .GroupBy(n => n)
                                .OrderByDescending(g => g.Count())
                                .Select(g => g.Key)
                                .FirstOrDefault()
                            : 0;
                    }
                }

                // Mediana
                public decimal ArticleMedian {
                    // An empty list gives 0 rather than throwing from ElementAt.
                    get {
                        if (!priceList.Any())
                            return 0;

                        // With 4 prices, half is 2 and half_neg is 1, which are the two middle
                        // positions of the sorted list. With 3 prices, half is 1, which is the
                        // single middle position.
                        var count = priceList.Count();
                        var half = priceList.Count() / 2;
                        var half_neg = half - 1;

                        // The ordering is lazy, so each ElementAt call below sorts the prices
                        // again.
                        var orderList = priceList.OrderBy(n => n);
                        var average = 0M;

                        // Even count example: 5, 1, 3, 4 sorts to 1, 3, 4, 5, and the median is (4
                        // + 3) / 2 = 3.5, with no rounding in decimal.
                        if (count % 2 == 0) { // Se a quantidade de valores é par
                            average = (orderList.ElementAt(half) + orderList.ElementAt(half_neg)) / 2;
                        }
                        else {
                            // Odd count example: 5, 1, 3 sorts to 1, 3, 5, and the median is the
                            // element at position 1, which is 3.
                            average = orderList.ElementAt(half);
                        }

                        return average;
                    }
                }
                #endregion

                #region Private attributes

                /// <summary>
                /// Filled only through AddPrice, in insertion order. Duplicates are kept so the
                /// mode can count them.
                /// </summary>
                private List<decimal> priceList = new List<decimal>();

                #endregion

                #region Methods

                /// <summary>
                /// Accepts any value, including zero and repeats. Each call changes what
                /// ArticleMode and ArticleMedian return next.
                /// </summary>
                public void AddPrice(decimal price)
                {
                    priceList.Add(price); 
                }

                #endregion
            }


            /// <summary>
            /// The rows that runRpt sorts and binds as the report's data source.
            /// </summary>
            private List<cArticleMovement> listArticleMovements = new List<cArticleMovement>();
        
            #endregion
        #endregion

        #region Methods

        /// <summary>
        /// Copies the form into fields, runs runRpt and then prints or exports. Errors are logged
        /// and shown in the progress box instead of being rethrown. The fields must be set before
        /// runRpt, because runRpt reads the fields, not the controls, for every range.
        /// </summary>
        private void ProcessReport()
        {
            // Stays empty after printing or a failed export, which leads to the plain Close branch
            // at the end.
            var setScriptToRun = "";

            #region Setup the Progress Box
                
            // Stage 0 of the progress box, shown before any form value is read.
            ProgressBox.SetInfo(
                Page,
                ProgressBox.eStates.Running,
                2,
                0,
                Resource.GetString("ReportProgressBoxPreparing"),
                false,
                true
                );

            #endregion

            // An empty or unreadable start date falls back to the SQL minimum, so the period has
            // no lower limit.
            fromDate = WebUIBaseDefinitions.ConvertToDateTime(txtFromDate.Text, SqlDateTime.MinValue.Value).Value;
            // The fallback is one day below the SQL maximum so that AddDays(1) stays within
            // DateTime's range. The end is exclusive: an end date of the 31st gives midnight of
            // the next day, so the whole 31st is included by the < toDate test in runRpt.
            toDate = WebUIBaseDefinitions.ConvertToDateTime(txtToDate.Text, SqlDateTime.MaxValue.Value.AddDays(-1)).Value
                .AddDays(1); //To guarantee we include the last day in the period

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

            userFromCode = txtUserFrom.Text;
            userToCode = txtUserTo.Text;

            salesPersonFromCode = txtSalesPersonFromCode.Text;
            salesPersonToCode = txtSalesPersonToCode.Text;

            // The drop-down values are converted to byte and cast to the enums. A value that does
            // not fit in a byte throws here, before runRpt's try block.
            currencyToUse = (ReportTools.eCurrencyToUse) Convert.ToByte(ddlCurrencyToUse.SelectedValue);
            currencyCode = txtCurrencyCode.Text;

            articlesShow = (ReportTools.eArticlesShow) Convert.ToByte(ddlArticlesShow.SelectedValue);
            articlesOfTypeMenu = (ReportTools.eArticlesOfTypeMenu) Convert.ToByte(ddlArticlesOfTypeMenu.SelectedValue);

            //we want different ids for each report preview window
            ViewState["salesArticleTotalsWindowID"] = (int)ViewState["salesArticleTotalsWindowID"] + 1;

            // The three check boxes are read once here, and runRpt and its labels use the fields.
            this.groupedByFamily = this.cbGroupedByFamily.Checked;
            this.groupedByUnit = this.cbGroupedByUnit.Checked;
            this.includeTaxes = this.cbIncludeTaxes.Checked;

            // Subtracting the day added above gives back the entered end date, or the fallback, as
            // the date used to pick the database.
            var schemaDB = GetReadOnlyDatabase(this.toDate.AddDays(-1));
            
            #region Call the method to populate the Dictionaries and then begin processing

            // The exception is held so that the progress box still moves to its printing stage
            // before the error branch logs it and shows the message.
            Exception exc = null;

            try
            {
                // Builds and runs the report into rpt. Any exception, including a FormatException
                // from a non-numeric range, ends up in exc.
                runRpt(schemaDB);
            }
            catch (Exception ex)
            {
                exc = ex;
            }

            #endregion

            #region Print or show the Report depending on the SendTo

            // Stage 1 of the progress box. It is shown whether or not runRpt succeeded.
            ProgressBox.SetInfo(
                Page,
                ProgressBox.eStates.Running,
                2,
                1,
                Resource.GetString("ReportProgressBoxPrinting"),
                false,
                true
                );

            // Output is attempted only when runRpt finished without an exception.
            if (exc == null)
            {
                Exception exc2 = null;

                // Printer sends rpt to the terminal's report printer. Every other destination goes
                // through exportRpt with the chosen document format.
                switch ((eReportSendTo) Convert.ToByte(ddlSendTo.SelectedValue))
                {
                    //PRINTER
                    case eReportSendTo.Printer:
                        exc2 = ReportMethod.printRpt(rpt, CurrentSession.TerminalConfiguration.PrinterReports);
                        break;

                    //PDF,XLS or RTF
                    default:
                        // The window ID from ViewState is passed in, so each run's export gets its
                        // own name and does not reuse an open preview.
                        exc2 = ReportMethod.exportRpt( 
                            CurrentSession.Company, 
                            CurrentSession.TerminalConfiguration,
                            CurrentSession.Path,
                            (eReportSendTo) Convert.ToByte(ddlSendTo.SelectedValue),
                            (ReportTools.eDocumentFormat) Convert.ToByte(ddlDocType.SelectedValue),
                            CurrentSession.TerminalConfiguration.DefaultZoomReports,
                            rpt,
                            report,
                            CurrentSession.TerminalConfiguration.Code,
                            (int) ViewState["salesArticleTotalsWindowID"]
                            );

                        // A preview window is opened only after a successful export. A print never
                        // sets the script.
                        if (exc2 == null)
                        {
                            //This generates code the that is going to be excuted upon the Progress Box window's open
                            setScriptToRun = cWindow.CleanOpenWindowScript(
                                ReportMethod.GetOpenReportWindowScript(this, 
                                "ViewReport" + report + ViewState["salesArticleTotalsWindowID"],
                                "|SalesArticleTotalsReport",
                                ReportMethod.FullHTTPExportFilename
                                ));
                        }
                            
                        break;
                }

                //To guarantee that the report is being unloaded
                rpt.Dispose();
                // Runs after both printing and exporting, whether or not they failed. After this,
                // rpt and ReportMethod cannot be used again on this page instance.
                rpt = null;
                ReportMethod = null;

                // A print or export failure is logged as a fatal error, and the method returns
                // before the final progress update.
                if (exc2 != null)
                {
                    //unexpected Exception error
                    LogTools.Add(LogTools.eType.FatalError, exc2.Message, Global.GetFormatedException(exc2, PageRequest));

                    // A send-to value of 1 picks the printing error text, and any other value
                    // picks the running error text.
                    ProgressBox.SetInfo(
                        Page,
                        ProgressBox.eStates.Error, //only turn off the mouse spinner
                        -1,
                        -1,
                        Convert.ToByte(ddlSendTo.SelectedValue) == 1
                            ? Resource.GetString("ReportErrorPrinting")
                            : Resource.GetString("ReportErrorRunning"),
                        false,
                        false);

                    // Returning here skips the Close or ExecuteScriptAndClose update, leaving the
                    // progress box in its error state.
                    return;
                }
            }
            else
            {
                //unexpected Exception error
                LogTools.Add(LogTools.eType.FatalError, exc.Message, Global.GetFormatedException(exc, PageRequest));

                // runRpt failed. In this path rpt is not disposed and no output is attempted.
                ProgressBox.SetInfo(
                    Page,
                    ProgressBox.eStates.Error, //only turn off the mouse spinner
                    -1,
                    -1,
                    Resource.GetString("ReportErrorRunning"),
                    false,
                    false);

                return;
            }

            #endregion

            // A successful export runs its open-window script and closes the box. Otherwise the
            // box just closes.
            if (!String.IsNullOrEmpty(setScriptToRun))
            {
                //This will oppen the script generated inside the if block
                ProgressBox.SetInfo(
                    Page,
                    ProgressBox.eStates.ExecuteScriptAndClose,
                    2,
                    2,
                    "",
                    false,
                    false,
                    setScriptToRun
                    );
            }
            else
            {
                //close the window
                
                ProgressBox.SetInfo(
                    Page,
                    ProgressBox.eStates.Close,
                    2,
                    2,
                    "",
                    false,
                    false,
                    ""
                    );
                
            }
        }

        /// <summary>
        /// Builds the report: the closed, not deleted sale lines of customer documents in the
        /// chosen period and ranges are totalled per article (per family and article when grouped
        /// by family), in the report currency, and bound to the layout.
        /// </summary>
        private void runRpt(WM4CD.DorneTiaDataContext reportCompanyDatabase)
        {
            // Clears any message left from an earlier postback before the new run.
            wucMessagePanel1.ClearMessage();

            // Empty range boxes take the same broad bounds that BindReport fills in, and a range
            // equal to those bounds is not filtered.
            if (String.IsNullOrEmpty(familyFromCode)) familyFromCode = "0";
            if (String.IsNullOrEmpty(familyToCode)) familyToCode = "999999";
            if (String.IsNullOrEmpty(subFamilyFromCode)) subFamilyFromCode = "0";
            if (String.IsNullOrEmpty(subFamilyToCode)) subFamilyToCode = "999999";
            if (String.IsNullOrEmpty(subSubFamilyFromCode)) subSubFamilyFromCode = "0";
            if (String.IsNullOrEmpty(subSubFamilyToCode)) subSubFamilyToCode = "999999";
            // The From bounds for article, user and sales person stay "" when empty, since the
            // empty string already sorts first.
            if (String.IsNullOrEmpty(articleToCode)) articleToCode = "ZZZZZZZZZZZZZZZZZZZZZ";
            if (String.IsNullOrEmpty(warehouseFromCode)) warehouseFromCode = "0";
            if (String.IsNullOrEmpty(warehouseToCode)) warehouseToCode = "9999";
            if (String.IsNullOrEmpty(customerFromCode)) customerFromCode = "0";
            if (String.IsNullOrEmpty(customerToCode)) customerToCode = "9999999";
            if (String.IsNullOrEmpty(terminalFromCode)) terminalFromCode = "0";
            if (String.IsNullOrEmpty(terminalToCode)) terminalToCode = "9999";
            if (String.IsNullOrEmpty(userToCode)) userToCode = "ZZZZZZZZZZ";
            if (String.IsNullOrEmpty(salesPersonToCode)) salesPersonToCode = "ZZZ";

            // All business objects read from the database chosen for the report, not from
            // CompanyDatabase.
            bfCalculation = new BusinessFunctions.BFCalculation(reportCompanyDatabase, generalConfiguration);
            bfCurrency = new BusinessFunctions.BFCurrency(reportCompanyDatabase);
            bfArticle = new BusinessFunctions.BFArticle(reportCompanyDatabase, generalConfiguration);
            BusinessFunctions.BFDocument bfDocument = new BusinessFunctions.BFDocument(reportCompanyDatabase, generalConfiguration);
            // Enables caching before the loop, which calls GetDocumentNumberInVisualFormat once
            // per line.
            bfDocument.KeepContentInCache();

            // With installation values the report currency is the local currency. Otherwise it is
            // looked up from currencyCode.
            WM4CD.Currency localCurrency = bfCurrency.GetCurrencyInfo(generalConfiguration.LocalCurrencyID);
            WM4CD.Currency reportCurrency = currencyToUse == ReportTools.eCurrencyToUse.InstallationValues ? localCurrency : bfCurrency.GetCurrencyFromCode(currencyCode);

            // Loaded from CompanyDatabase on every run. The indexer overwrites existing keys, so
            // repeated runs on the same instance do not throw.
            foreach (WM4CD.Unit unit in CompanyDatabase.Units)
            {
                dicUnitCache[unit.ID] = unit;
            }

            // Grouping by unit uses its own layout.
            if (groupedByUnit)
                report = "SalesArticleTotalsByUnit";

            // The base query: sale lines of customer documents that are closed and not deleted,
            // dated from fromDate up to but not including toDate. It stays an IQueryable, so the
            // filters below are added to one database query.
            var lines = reportCompanyDatabase.ViewReportDocumentDetails
                .Where(vrdd => vrdd.DocumentDate >= fromDate && vrdd.DocumentDate < toDate &&
                               vrdd.TransactionType == (byte)eTransactionType.Sale &&
                               vrdd.EntityType == (byte)eEntityType.Customer &&
                               vrdd.IsDeleted == false && vrdd.IsClosed == true);

            // Filters on the source warehouse only when either bound was narrowed. The defaults 0
            // and 9999 leave warehouses outside that span in the report.
            if (warehouseFromCode != "0" || warehouseToCode != "9999")
            {
                int fromWarehouse = Convert.ToInt32(warehouseFromCode), toWarehouse = Convert.ToInt32(warehouseToCode);
                lines = lines.Where(vrdd => vrdd.WarehouseSourceCode >= fromWarehouse && vrdd.WarehouseSourceCode <= toWarehouse);
            }

            if (terminalFromCode != "0" || terminalToCode != "9999")
            {
                int fromTerminal = Convert.ToInt32(terminalFromCode), toTerminal = Convert.ToInt32(terminalToCode);
                lines = lines.Where(vrdd => vrdd.TerminalCode >= fromTerminal && vrdd.TerminalCode <= toTerminal);
            }

            if (customerFromCode != "0" || customerToCode != "9999999")
            {
                int fromCustomer = Convert.ToInt32(customerFromCode), toCustomer = Convert.ToInt32(customerToCode);
                // Lines with no entity count as customer 0, so they pass only when the From bound
                // is 0.
                lines = lines.Where(vrdd => (vrdd.EntityCode ?? 0) >= fromCustomer && (vrdd.EntityCode ?? 0) <= toCustomer);
            }

            if (userFromCode != "" || userToCode != "ZZZZZZZZZZ")
            {
                // Runs in the database query, so the string comparison is translated to SQL rather
                // than done in .NET.
                lines = lines.Where(vrdd => String.Compare(vrdd.UserLogin, userFromCode) >= 0 && String.Compare(vrdd.UserLogin, userToCode) <= 0);
            }

            if (salesPersonFromCode != "" || salesPersonToCode != "ZZZ")
            {
                // A line with no sales person is compared as "", so it passes only when the From
                // bound is "".
                lines = lines.Where(vrdd => String.Compare(vrdd.SalesPersonCode ?? "", salesPersonFromCode) >= 0 && String.Compare(vrdd.SalesPersonCode ?? "", salesPersonToCode) <= 0);
            }

            (List<string> valuesList, bool isAllSelected) selectedShippingTypes = bfReports.GetSelectedOptions(ddlShippingTypes, false);
            // When every shipping type is selected, no filter is added and lines without a
            // shipping type are kept.
            if (!selectedShippingTypes.isAllSelected)
            {
                // A missing shipping type matches only if "" is among the selected values.
                lines = lines.Where(vrdd => selectedShippingTypes.valuesList.Contains(vrdd.ShippingTypeCode ?? ""));
            }

            // The document type filter always applies: only the chosen types are reported.
            (List<string> valuesList, bool isAllSelected) selectedDocumentTypeCodes = bfReports.GetSelectedOptions(ddlDocumentType, false);
            // If the list of selected document types is empty, no line matches and the report is
            // empty.
            lines = lines.Where(vrdd => selectedDocumentTypeCodes.valuesList.Contains(vrdd.DocumentTypeCode));

            (List<string> valuesList, bool isAllSelected) selectedCurrencyCodes = bfReports.GetSelectedOptions(ddlCurrencies, false);
            // Filters on the line's CurrencyCode. The amounts are still converted into the report
            // currency later, whichever currencies pass.
            if (!selectedCurrencyCodes.isAllSelected)
            {
                lines = lines.Where(vrdd => selectedCurrencyCodes.valuesList.Contains(vrdd.CurrencyCode));
            }

            // A menu is counted either as the menu article or as its components, never both.
            if (articlesOfTypeMenu == ReportTools.eArticlesOfTypeMenu.ShowMenu)
                lines = lines.Where(vrdd => vrdd.DocumentDetailInternalType != (byte)eDocumentDetailInternalType.MenuComponent);
            else
                lines = lines.Where(vrdd => vrdd.DocumentDetailInternalType != (byte)eDocumentDetailInternalType.MenuArticle);

            // Compositions pass the article and family ranges when their components are shown, so
            // the ranges are applied to the components they expand into.
            bool expandCompositions = articlesShow == ReportTools.eArticlesShow.Composition;
            // Held as a byte so that it can be compared with the view's ArticleType inside the
            // query.
            byte compositionType = (byte)eArticleType.Composition;

            if (articleFromCode != "" || articleToCode != "ZZZZZZZZZZZZZZZZZZZZZ")
            {
                // When compositions are expanded, a composition line passes whatever its own code
                // is. Its components are checked against the same ranges in the loop.
                lines = lines.Where(vrdd => (expandCompositions && vrdd.ArticleType == compositionType) || (String.Compare(vrdd.ArticleCode, articleFromCode) >= 0 && String.Compare(vrdd.ArticleCode, articleToCode) <= 0));
            }

            if (familyFromCode != "0" || familyToCode != "999999")
            {
                int fromFamily = Convert.ToInt32(familyFromCode), toFamily = Convert.ToInt32(familyToCode);
                // Uses the same composition bypass as the article range, for the family range.
                lines = lines.Where(vrdd => (expandCompositions && vrdd.ArticleType == compositionType) || (vrdd.FamilyCode >= fromFamily && vrdd.FamilyCode <= toFamily));
            }

            if (subFamilyFromCode != "0" || subFamilyToCode != "999999")
            {
                int fromSubFamily = Convert.ToInt32(subFamilyFromCode), toSubFamily = Convert.ToInt32(subFamilyToCode);
                // A missing sub-family counts as 0. It therefore passes only when the From bound
                // is 0, which is the default filled in above.
                lines = lines.Where(vrdd => (expandCompositions && vrdd.ArticleType == compositionType) || ((vrdd.SubFamilyCode ?? 0) >= fromSubFamily && (vrdd.SubFamilyCode ?? 0) <= toSubFamily));
            }

            if (subSubFamilyFromCode != "0" || subSubFamilyToCode != "999999")
            {
                int fromSubSubFamily = Convert.ToInt32(subSubFamilyFromCode), toSubSubFamily = Convert.ToInt32(subSubFamilyToCode);
                // A missing sub-sub-family counts as 0, as with the sub-family range.
                lines = lines.Where(vrdd => (expandCompositions && vrdd.ArticleType == compositionType) || ((vrdd.SubSubFamilyCode ?? 0) >= fromSubSubFamily && (vrdd.SubSubFamilyCode ?? 0) <= toSubSubFamily));
            }

            // The lines are read once; currency conversion and totals are worked out in memory.
            foreach (WM4CD.ViewReportDocumentDetail line in lines.OrderBy(vrdd => vrdd.DocumentDate).ThenBy(vrdd => vrdd.DocumentDetailID).ToList())
            {
                // A tare document reverses the sign of its lines.
                string reportOperationType = line.ReportOperationType;
                // A tare document swaps the sign: "+" becomes "-", and "-" becomes "+". Any other
                // value also becomes "+".
                if (line.IsTare)
                    reportOperationType = line.ReportOperationType == "+" ? "-" : "+";

                // Runs one query per line. Single throws if no header, or more than one, has that
                // ID, and the throw fails the whole run.
                WM4CD.DocumentHeader documentHeader = reportCompanyDatabase.DocumentHeaders.Single(dh => dh.ID == line.DocumentHeaderID);
                // Prefixes the document type code to the number formatted for the company's
                // certification country, separated by a space.
                string formattedDocumentInfo = String.Format("{0} {1}", line.DocumentTypeCode, bfDocument.GetDocumentNumberInVisualFormat(CurrentSession.CompanyCertificationCountry, documentHeader));

                // This branch is taken only for composition lines when components are shown.
                // Otherwise a composition is reported as one article.
                if (expandCompositions && line.ArticleType == compositionType)
                {
                    // The first level of components has no parent component; nested compositions
                    // are walked down by AddArticleValuesFromComponent.
                    foreach (var component in reportCompanyDatabase.ViewReportDocumentDetailCompositions.Where(vrddc => vrddc.DocumentDetailID == line.DocumentDetailID && vrddc.ParentDocumentDetailCompositionID == null).ToList())
                    {
                        // Scales the per-unit component values by the parent line's quantity. For
                        // example, 2 per parent times 3 parents gives a Quantity of 6, and with a
                        // unit absolute value of 1000 a BaseQuantity of 6000. Missing sub-family
                        // codes become 0 so the in-memory range check below can compare them.
                        cArticleMovement componentMovement = new cArticleMovement
                        {
                            ID = component.ID,
                            ArticleID = component.ArticleID,
                            ArticleType = (eArticleType)component.ArticleType,
                            ArticleCode = component.ArticleCode ?? "",
                            ArticleDesignation = component.ArticleDesignation,
                            FamilyCode = component.FamilyCode,
                            FamilyDesignation = component.FamilyDesignation,
                            SubFamilyCode = component.SubFamilyCode ?? 0,
                            SubFamilyDesignation = component.SubFamilyDesignation ?? "",
                            SubSubFamilyCode = component.SubSubFamilyCode ?? 0,
                            SubSubFamilyDesignation = component.SubSubFamilyDesignation ?? "",
                            BaseUnitCode = component.BaseUnitCode ?? component.UnitCode ?? "",
                            BaseUnitDesignation = component.BaseUnitDesignation ?? component.UnitDesignation ?? "",
                            Quantity = component.Quantity * component.ParentTotalQuantity,
                            BaseQuantity = component.Quantity * component.ParentTotalQuantity * component.UnitAbsoluteValue,
                            Total = component.TotalWithoutTaxes * (decimal)component.ParentTotalQuantity
                        };

                        // A nested composition is passed on without the range check. Its own
                        // components are expanded further down the chain.
                        if (componentMovement.ArticleType == eArticleType.Composition)
                        {
                            AddArticleValuesFromComponent(reportCompanyDatabase, componentMovement, reportOperationType, line.EntityCode ?? 0, formattedDocumentInfo, line.DocumentDate, line.DocumentCurrencyID, reportCurrency);
                        }
                        else if (String.Compare(componentMovement.ArticleCode, articleFromCode) >= 0 && String.Compare(componentMovement.ArticleCode, articleToCode) <= 0 &&
                                 componentMovement.FamilyCode >= Convert.ToInt32(familyFromCode) && componentMovement.FamilyCode <= Convert.ToInt32(familyToCode) &&
                                 componentMovement.SubFamilyCode >= Convert.ToInt32(subFamilyFromCode) && componentMovement.SubFamilyCode <= Convert.ToInt32(subFamilyToCode) &&
                                 componentMovement.SubSubFamilyCode >= Convert.ToInt32(subSubFamilyFromCode) && componentMovement.SubSubFamilyCode <= Convert.ToInt32(subSubFamilyToCode))
                        {
                            // Only leaf components inside every range are added. The range bounds
                            // are never empty here because runRpt filled them at the start. No
                            // article matrix ID is passed for a component.
                            AddArticleValues(reportCompanyDatabase, componentMovement, reportOperationType, line.EntityCode ?? 0, formattedDocumentInfo, line.DocumentDate, null, line.DocumentCurrencyID, reportCurrency);
                        }
                    }
                    // The composition line itself is not added, so its value is counted once,
                    // through its components.
                    continue;
                }

                // Looked up per line, from the currency of the line's own document.
                WM4CD.Currency documentCurrency = bfCurrency.GetCurrencyInfo(line.DocumentCurrencyID);
                // Converts the line total, with or without taxes as chosen, from the document
                // currency into the report currency, rounding as a document sale amount.
                decimal total = bfCalculation.ConvertCurrency(documentCurrency, includeTaxes ? line.TotalWithTaxes : line.TotalWithoutTaxes, reportCurrency, eCurrencyRoundType.Document, eCurrencyPriceType.Sale, line.TriangulationCurrencyPrice, line.TriangulationCurrencyPrice);

                // A normal line is added with its discounts and article matrix ID. Its ID field
                // keeps its default of 0.
                AddArticleValues(reportCompanyDatabase,
                                 new cArticleMovement
                                 {
                                     ArticleID = line.ArticleID,
                                     ArticleCode = line.ArticleCode,
                                     ArticleDesignation = line.ArticleDesignation,
                                     FamilyCode = line.FamilyCode,
                                     FamilyDesignation = line.FamilyDesignation,
                                     SubFamilyCode = line.SubFamilyCode ?? 0,
                                     SubFamilyDesignation = line.SubFamilyDesignation ?? "",
                                     SubSubFamilyCode = line.SubSubFamilyCode ?? 0,
                                     SubSubFamilyDesignation = line.SubSubFamilyDesignation ?? "",
                                     BaseUnitCode = line.BaseUnitCode ?? line.UnitCode ?? "",
                                     BaseUnitDesignation = line.BaseUnitDesignation ?? line.UnitDesignation ?? "",
                                     Discount1 = (decimal)line.DiscountPercentage1,
                                     Discount2 = (decimal)line.DiscountPercentage2,
                                     Quantity = line.Quantity,
                                     BaseQuantity = line.Quantity * line.UnitAbsoluteValue,
                                     Total = total
                                 },
                                 reportOperationType,
                                 line.EntityCode ?? 0,
                                 formattedDocumentInfo,
                                 line.DocumentDate,
                                 line.ArticleMatrixID,
                                 line.DocumentCurrencyID,
                                 reportCurrency);
            }

            // Loads the standard or custom layout named by report. This happens after report may
            // have been switched to the by-unit name.
            ReportMethod.LoadLayout(rpt, PathTools.GetFullReportName(PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, report, Convert.ToByte(ddlCustomReport.SelectedValue) == (byte)eYesNo.Yes));
            rpt.Document.Printer.PrinterName = "";

            // Rows are sorted by unit first when grouped by unit, then by family when grouped by
            // family, then by article, on codes or designations as chosen.
            bool byCode = Convert.ToByte(ddlOrder.SelectedValue) == (byte)ReportTools.eOrderBy.Code;
            // The first key is the stock unit when grouping by unit. Otherwise it is "" for every
            // row, and since OrderBy is stable the later keys decide the order.
            IOrderedEnumerable<cArticleMovement> rows = listArticleMovements.OrderBy(l => groupedByUnit ? (byCode ? l.StockUnitCode : l.StockUnitDesignation) : "");
            if (groupedByFamily)
            {
                rows = byCode
                    ? rows.ThenBy(l => l.FamilyCode).ThenBy(l => l.SubFamilyCode).ThenBy(l => l.SubSubFamilyCode)
                    : rows.ThenBy(l => l.FamilyDesignation).ThenBy(l => l.SubFamilyDesignation).ThenBy(l => l.SubSubFamilyDesignation);
            }
            // The article code or designation is always the last key. ToList takes a snapshot of
            // the sorted rows as the data source.
            rpt.DataSource = (byCode ? rows.ThenBy(l => l.ArticleCode) : rows.ThenBy(l => l.ArticleDesignation)).ToList();
            // Restarts the report after the new data source is set and before the labels are
            // written.
            rpt.Restart();

            ResourceTools.SetResource(Resource, rpt);

            // The labels pass the options to the layout as text, for example "True" or "False" for
            // the flags and the numeric enum value for the articles-shown choice.
            ReportMethod.SetReportLabelContent(rpt, "lblHeader", CurrentSession.Company.ComercialDesignation);
            ReportMethod.SetReportLabelContent(rpt, "lblDateTime", DateTime.Now.ToString());
            ReportMethod.SetReportLabelContent(rpt, "lblGroupedByFamily", groupedByFamily.ToString());
            ReportMethod.SetReportLabelContent(rpt, "lblGroupedByUnit", groupedByUnit.ToString());
            ReportMethod.SetReportLabelContent(rpt, "lblIncludeTaxes", includeTaxes.ToString());
            ReportMethod.SetReportLabelContent(rpt, "lblQuantityFormat", Global.GetQuantityStringFormat(generalConfiguration.QuantityNumberOfDecimals));
            // The value format follows the report currency's article decimals, while the quantity
            // format follows the general configuration.
            ReportMethod.SetReportLabelContent(rpt, "lblValueFormat", Global.GetValueStringFormat(reportCurrency.ArticleDecimals));
            ReportMethod.SetReportLabelContent(rpt, "lblArticlesShow", Convert.ToByte(articlesShow).ToString());

            // Clears any earlier filter lines before the summary for this run is built.
            ReportMethod.ClearDynamicQuery();
            // The dates are shown exactly as typed, not as the adjusted fromDate and toDate.
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromDate") + " " + txtFromDate.Text + " " + Resource.GetString("ReportToDate") + " " + txtToDate.Text);
            // The bounds shown are the filled-in values, so an untouched family range appears as 0
            // to 999999.
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromFamily") + " " + familyFromCode + " " + Resource.GetString("ReportToFamily") + " " + familyToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromSubFamily") + " " + subFamilyFromCode + " " + Resource.GetString("ReportToSubFamily") + " " + subFamilyToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromSubSubFamily") + " " + subSubFamilyFromCode + " " + Resource.GetString("ReportToSubSubFamily") + " " + subSubFamilyToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromArticle") + " " + articleFromCode + " " + Resource.GetString("ReportToArticle") + " " + articleToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportShippingTypes") + ": " + bfReports.GetDropdownListSelectionString(selectedShippingTypes.valuesList));
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromWarehouseCode") + " " + warehouseFromCode + " " + Resource.GetString("ReportToWarehouse") + " " + warehouseToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromTerminal") + " " + terminalFromCode + " " + Resource.GetString("ReportToTerminal") + " " + terminalToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromCustomer") + " " + customerFromCode + " " + Resource.GetString("ReportToCustomer") + " " + customerToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportDocumentTypes") + ": " + bfReports.GetDropdownListSelectionString(selectedDocumentTypeCodes.valuesList));
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportUserFrom") + " " + userFromCode + " " + Resource.GetString("ReportToUser") + " " + userToCode);

            // The sales person range is listed only when that license option is available,
            // although the filter itself was applied either way.
            if (CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionSalesPerson))
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromSalesPerson") + " " + salesPersonFromCode + " " + Resource.GetString("ReportToSalesPerson") + " " + salesPersonToCode);
            }

            // The currency lines follow the same rule: they are listed only under the currencies
            // license option.
            if (CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionCurrencies))
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportCurrencies") + ": " + bfReports.GetDropdownListSelectionString(selectedCurrencyCodes.valuesList));
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportCurrency") + " : " + (currencyToUse == ReportTools.eCurrencyToUse.InstallationValues ? Resource.GetString("ReportCurrencyLocal") : currencyCode));
            }

            ReportMethod.AddDynamicQuery(Resource.GetString("ReportGroupedByFamily") + " : " + (groupedByFamily ? Resource.GetString("ReportYes") : Resource.GetString("ReportNo")));
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportGroupedByUnit") + " : " + (groupedByUnit ? Resource.GetString("ReportYes") : Resource.GetString("ReportNo")));
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportIncludeTaxes") + " : " + (includeTaxes ? Resource.GetString("ReportYes") : Resource.GetString("ReportNo")));
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportOrderBy") + " " + (byCode ? Resource.GetString("ReportOrderByCode") : Resource.GetString("ReportOrderByDesignation")));

            if (CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ArticlesComposition))
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportArticlesShowOnly") + " : " + (articlesShow == ReportTools.eArticlesShow.ArticlesOnly ? Resource.GetString("ReportArticles") : Resource.GetString("ReportArticlesComposition")));
            }

            if (CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ArticleQuestions))
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportArticlesOfTypeMenu") + " : " + (articlesOfTypeMenu == ReportTools.eArticlesOfTypeMenu.ShowMenu ? Resource.GetString("ArticlesOfTypeMenuShowMenu") : Resource.GetString("ArticlesOfTypeMenuShowComponents")));
            }

            // Notes on the report when the data came from a read-only database.
            if (IsReadOnlyDatabase(reportCompanyDatabase))
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportUsingReadOnlyDatabase"));
            }

            // The summary is applied to rpt before the report is run.
            ReportMethod.ApplyDynamicQuery(rpt);
            rpt.Run(false);
        }

        #region Family filter
        /// <summary>
        /// Copies From into To so that a single family is selected, then updates the sub-family
        /// boxes and moves focus to the To box.
        /// </summary>
        protected void txtFromFamilyCode_TextChanged(object sender, EventArgs e)
        {
            txtToFamilyCode.Text = txtFromFamilyCode.Text;
            this.ChangedFamilyFilter();
            txtToFamilyCode.Focus();
        }

        /// <summary>
        /// Reruns the sub-family check after the To family changes, since selecting a single family
        /// needs both boxes to match.
        /// </summary>
        protected void txtToFamilyCode_TextChanged(object sender, EventArgs e)
        {
            this.ChangedFamilyFilter();
            if (txtFromSubFamilyCode.Enabled)
                txtToFamilyCode.Focus();
        }

        /// <summary>
        /// Enables the sub-family boxes only when both family boxes hold the same existing family
        /// code. It always clears both lower levels and disables sub-sub-family, so a family change
        /// never leaves stale sub-family codes behind.
        /// </summary>
        private void ChangedFamilyFilter()
        {
            WM4CD.Family wm4CDFamily = null;
            
            // The family is matched by comparing FamilyCode.ToString() with the text, so "05" does
            // not match family 5 and leaves the sub-family boxes disabled.
            if (txtFromFamilyCode.Text.Length > 0 && txtFromFamilyCode.Text == txtToFamilyCode.Text)
            {
                var families = CompanyDatabase.Families.Where(f => f.FamilyCode.ToString() == txtFromFamilyCode.Text);
                if (families.Any())
                    wm4CDFamily = families.First();
            }

            // With no single valid family, the sub-family boxes and their help lists are disabled.
            // runRpt then sees the empty boxes and uses the broad bounds.
            txtFromSubFamilyCode.Enabled = wm4CDFamily != null;
            wucHelpListFromSubFamilyCode.Visible = wm4CDFamily != null;
            txtToSubFamilyCode.Enabled = wm4CDFamily != null;
            wucHelpListToSubFamilyCode.Visible = wm4CDFamily != null;
            // Clearing the lower-level texts means runRpt falls back to the 0 to 999999 ranges for
            // them.
            txtFromSubFamilyCode.Text = "";
            txtToSubFamilyCode.Text = "";
            txtFromSubSubFamilyCode.Text = "";
            txtToSubSubFamilyCode.Text = "";
            txtFromSubSubFamilyCode.Enabled = false;
            wucHelpListFromSubSubFamilyCode.Visible = false;
            txtToSubSubFamilyCode.Enabled = false;
            wucHelpListToSubSubFamilyCode.Visible = false;

            if (wm4CDFamily != null)
            {
                // Limits both sub-family help lists to the chosen family's ID. The values are kept
                // in Session so that ApplySubFamilyFilter can set them on the help lists.
                Session["FamilyReport.wucHelpListFromSubFamilyCode.CustomQuery"] = string.Format("FamilyID={0}", wm4CDFamily.ID);
                Session["FamilyReport.wucHelpListFromSubFamilyCode.TitleOrResourceID"] =
                    Resource.GetFormatedString("ReportFamilyFilterFromSubFamilyCodeHelp", wm4CDFamily.Designation);

                Session["FamilyReport.wucHelpListToSubFamilyCode.CustomQuery"] = string.Format("FamilyID={0}", wm4CDFamily.ID);
                Session["FamilyReport.wucHelpListToSubFamilyCode.TitleOrResourceID"] =
                    Resource.GetFormatedString("ReportFamilyFilterToSubFamilyCodeHelp", wm4CDFamily.Designation);

                // Pushes the new queries and titles to the help lists right away.
                ApplySubFamilyFilter();
            }

        }

        /// <summary>
        /// Does nothing until ChangedFamilyFilter has stored a query in Session. Otherwise it
        /// copies the Session values into both help lists and refreshes them.
        /// </summary>
        private void ApplySubFamilyFilter()
        {
            // Only the From query key is checked, so the other three keys are assumed to be
            // present whenever it is set.
            if (Session["FamilyReport.wucHelpListFromSubFamilyCode.CustomQuery"] == null)
                return;
            
            wucHelpListFromSubFamilyCode.CustomQuery = Session["FamilyReport.wucHelpListFromSubFamilyCode.CustomQuery"].ToString();
            wucHelpListFromSubFamilyCode.TitleOrResourceID = Session["FamilyReport.wucHelpListFromSubFamilyCode.TitleOrResourceID"].ToString();
            wucHelpListFromSubFamilyCode.Update();

            wucHelpListToSubFamilyCode.CustomQuery = Session["FamilyReport.wucHelpListToSubFamilyCode.CustomQuery"].ToString();
            wucHelpListToSubFamilyCode.TitleOrResourceID = Session["FamilyReport.wucHelpListToSubFamilyCode.TitleOrResourceID"].ToString();
            wucHelpListToSubFamilyCode.Update();
        }
        #endregion

        #region SubFamily filter
        /// <summary>
        /// Copies From into To so that a single sub-family is selected, then updates the
        /// sub-sub-family boxes.
        /// </summary>
        protected void txtFromSubFamilyCode_TextChanged(object sender, EventArgs e)
        {
            txtToSubFamilyCode.Text = txtFromSubFamilyCode.Text;
            this.ChangedSubFamilyFilter();
            txtToSubFamilyCode.Focus();
        }

        protected void txtToSubFamilyCode_TextChanged(object sender, EventArgs e)
        {
            this.ChangedSubFamilyFilter();
            if (txtFromSubFamilyCode.Enabled)
                txtToFamilyCode.Focus();
        }

        /// <summary>
        /// Enables the sub-sub-family boxes only when the From family exists and both sub-family
        /// boxes hold the same code of a sub-family in that family. It always clears the
        /// sub-sub-family texts.
        /// </summary>
        private void ChangedSubFamilyFilter()
        {
            WM4CD.Family wm4CDFamily = null;
            WM4CD.SubFamily wm4CDSubFamily = null;

            // The family is read from the From box alone. ChangedFamilyFilter already makes From
            // and To match before the sub-family boxes can be enabled.
            var families = CompanyDatabase.Families.Where(f => f.FamilyCode.ToString() == txtFromFamilyCode.Text);
            if (families.Any())
                wm4CDFamily = families.First();

            // The sub-family must belong to the found family, because the same sub-family code can
            // exist under other families.
            if (wm4CDFamily != null && txtFromSubFamilyCode.Text.Length > 0 && txtFromSubFamilyCode.Text == txtToSubFamilyCode.Text)
            {
                var subFamilies = CompanyDatabase.SubFamilies.Where(sf => sf.Code.ToString() == txtFromSubFamilyCode.Text && sf.FamilyID == wm4CDFamily.ID);
                if (subFamilies.Any())
                    wm4CDSubFamily = subFamilies.First();
            }

            txtFromSubSubFamilyCode.Enabled = wm4CDSubFamily != null;
            wucHelpListFromSubSubFamilyCode.Visible = wm4CDSubFamily != null;
            txtToSubSubFamilyCode.Enabled = wm4CDSubFamily != null;
            wucHelpListToSubSubFamilyCode.Visible = wm4CDSubFamily != null;
            txtFromSubSubFamilyCode.Text = "";
            txtToSubSubFamilyCode.Text = "";

            if (wm4CDSubFamily != null)
            {
                // Limits both sub-sub-family help lists to the chosen sub-family's ID, with titles
                // that name both the family and the sub-family.
                Session["FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery"] = string.Format("SubFamilyID={0}",
                    wm4CDSubFamily.ID);
                Session["FamilyReport.wucHelpListFromSubSubFamilyCode.TitleOrResourceID"] =
                    Resource.GetFormatedString("ReportFamilyFilterFromSubSubFamilyCodeHelp", wm4CDFamily.Designation,
                        wm4CDSubFamily.Designation);

                

                Session["FamilyReport.wucHelpListToSubSubFamilyCode.CustomQuery"] = string.Format("SubFamilyID={0}",
                    wm4CDSubFamily.ID);
                Session["FamilyReport.wucHelpListToSubSubFamilyCode.TitleOrResourceID"] =
                    Resource.GetFormatedString("ReportFamilyFilterToSubSubFamilyCodeHelp", wm4CDFamily.Designation,
                        wm4CDSubFamily.Designation);

                ApplySubSubFamilyFilter();
            }

        }

        /// <summary>
        /// Does nothing until ChangedSubFamilyFilter has stored a query in Session. Otherwise it
        /// refreshes both sub-sub-family help lists from the stored values.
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
        #endregion

        #region SubSubFamily filter
        /// <summary>
        /// Copies From into To so that a single sub-sub-family is selected. There is no lower level
        /// to update.
        /// </summary>
        protected void txtFromSubSubFamilyCode_TextChanged(object sender, EventArgs e)
        {
            txtToSubSubFamilyCode.Text = txtFromSubSubFamilyCode.Text;
            txtToSubSubFamilyCode.Focus();
        }
        #endregion

        /// <summary>
        /// Passes the chosen destination, the export row, the document type list and the form panel
        /// to SetReportsFormWindowSize with a 640 by 580 size, so that the form can be adjusted to
        /// the destination.
        /// </summary>
        protected void ddlSendTo_SelectedIndexChanged(object sender, EventArgs e)
        {
            ReportTools.ReportMethods.SetReportsFormWindowSize(
                 640,
                 580,
                 this,
                 PathTools.eContentType.ReportsTransactions,
                 CurrentSession.Company.Number,
                 this.report,
                 (eReportSendTo)Convert.ToByte(this.ddlSendTo.SelectedValue),
                 ref this.exportRow,
                 ref this.ddlDocType,
                 this.ReportMethod,
                 this.panelFormFields
                );
        }

        /// <summary>
        /// Fills the range boxes with the same bounds that runRpt treats as "no filter". If one
        /// side changes without the other, the filter is applied with the new bound. For example, a
        /// family To default of 99999 here would drop families from 100000 to 999999.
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
            txtWarehouseFromCode.Text = "0";
            txtWarehouseToCode.Text = "9999";
            txtCustomerFromCode.Text = "0";
            txtCustomerToCode.Text = "9999999";
            txtTerminalFromCode.Text = "0";
            txtTerminalToCode.Text = "9999";
            txtUserFrom.Text = "";
            txtUserTo.Text = "ZZZZZZZZZZ";
            txtSalesPersonFromCode.Text = "";
            txtSalesPersonToCode.Text = "ZZZ";
        }
        #endregion
    }

    #endregion
}
