using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using DevExpress.Web;
using DataDynamics.ActiveReports;
using DataDynamics.ActiveReports.Document;
using Web.ReportTools;
using System.Data.SqlTypes;
using System.IO;
using ReportTools = Web.ReportTools;
using System.Threading;
using DorneTia;
using Web.BusinessFunctions;
using Web.WebUserControls;

namespace Web.MReports.Transactions
{
    public partial class PurchasesArticleMovements : Web.WebUIBasePage
    {
        //-------
        // VARIABLES
        //-------

        private DataDynamics.ActiveReports.ActiveReport rpt = new ActiveReport();
        private ReportMethods ReportMethod = new ReportMethods();

        private string report = "PurchasesArticleMovements";
        private string familyFromCode = "";
        private string familyToCode = "";
        private string subFamilyFromCode = "";
        private string subFamilyToCode = "";
        private string subSubFamilyFromCode = "";
        private string subSubFamilyToCode = "";
        private string subSubSubFamilyFromCode = "";
        private string subSubSubFamilyToCode = "";
        private string articleFromCode = "";
        private string articleToCode = "";
        private string warehouseFromCode = "";
        private string warehouseToCode = "";
        private string terminalFromCode = "";
        private string terminalToCode = "";
        private string entityFromCode = "";
        private string entityToCode = "";
        private string userFromCode = "";
        private string userToCode = "";
        private bool groupedByFamily = true;

        private string currencyCode = "";

        private List<cArticleMovement> listArticleMovements = new List<cArticleMovement>();

        /// <summary>
        /// Adds one signed movement for a document line to listArticleMovements. When requested, it
        /// then adds one extra row per batch and one per serial number of that line. The extra rows
        /// repeat the article, family, document and entity data so they group and sort together
        /// with the main row.
        /// </summary>
        private void AddArticleValues(
            DorneTia.DorneTiaDataContext reportCompanyDatabase,
            cArticleMovement documentDetailComponent, 
            string ReportOperationType,
            int EntityCode, 
            string FormattedDocumentInfo, 
            DateTime DocumentDate)
        {
            cArticleMovement articleMovement = new cArticleMovement
            {
                ArticleCode = documentDetailComponent.ArticleCode,
                ArticleDesignation = documentDetailComponent.ArticleDesignation,
                ArticleType = documentDetailComponent.ArticleType,
                FamilyCode = documentDetailComponent.FamilyCode,
                FamilyDesignation = documentDetailComponent.FamilyDesignation,
                SubFamilyCode = documentDetailComponent.SubFamilyCode,
                SubFamilyDesignation = documentDetailComponent.SubFamilyDesignation,
                SubSubFamilyCode = documentDetailComponent.SubSubFamilyCode,
                SubSubFamilyDesignation = documentDetailComponent.SubSubFamilyDesignation,
                SubSubSubFamilyCode = documentDetailComponent.SubSubSubFamilyCode,
                SubSubSubFamilyDesignation = documentDetailComponent.SubSubSubFamilyDesignation,
                UnitCode = documentDetailComponent.UnitCode,
                Discount1 = documentDetailComponent.Discount1,
                Discount2 = documentDetailComponent.Discount2,
                EntityCode = EntityCode,
                Document = FormattedDocumentInfo,
                DocumentDate = DocumentDate,
                IsBatch = 0,
                ArticleBatchDesignation = "",
                DocumentDetailBatchQuantity = 0,
                DocumentDetailBatchQuantityX = 0,
                DocumentDetailBatchQuantityY = 0,
                DocumentDetailBatchQuantityZ = 0,
                IsComponent = documentDetailComponent.IsComponent,
                ArticleSerialNumberID = 0,
                IsSerialNumber = 0,
                ArticleSerialNumber = ""
            };

            // The new movement starts with zero amounts, so += and -= here amount to copying the
            // values with a sign. "+" keeps them, "-" negates them, and any other operation type
            // leaves the row at zero. For example, a quantity of 5 on a "-" document becomes -5.
            if (ReportOperationType == "+")
            {
                articleMovement.Quantity += documentDetailComponent.Quantity;
                articleMovement.Total += documentDetailComponent.Total;
                articleMovement.UnitaryPriceWithoutTaxesAfterDiscounts += documentDetailComponent.UnitaryPriceWithoutTaxesAfterDiscounts;
                articleMovement.BaseQuantity += documentDetailComponent.BaseQuantity;
            }
            else if (ReportOperationType == "-")
            {
                articleMovement.Quantity -= documentDetailComponent.Quantity;
                articleMovement.Total -= documentDetailComponent.Total;
                articleMovement.UnitaryPriceWithoutTaxesAfterDiscounts -= documentDetailComponent.UnitaryPriceWithoutTaxesAfterDiscounts;
                articleMovement.BaseQuantity -= documentDetailComponent.BaseQuantity;
            }

            this.listArticleMovements.Add(articleMovement);

            // Batch rows are added only when the checkbox is ticked and the license has the serial
            // number and batch option. They follow the main row in the list.
            if (cbShowBatches.Checked && CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ArticlesSerialNumbersAndBatches))
            {
                string batchNumber = "";
                // A component with articles shown as "1" reads its batches from the composition
                // tables by DocumentDetailCompositionID. Every other row reads them by
                // DocumentDetailID.
                if (documentDetailComponent.IsComponent && ddlArticlesShow.SelectedValue == "1")
                {
                    foreach (DorneTia.DocumentDetailCompositionBatch batch in reportCompanyDatabase.DocumentDetailCompositionBatches.Where(ddcb => ddcb.DocumentDetailCompositionID == documentDetailComponent.DocumentDetailCompositionID))
                    {
                        var articleBatchSelected = reportCompanyDatabase.ArticleBatches.Where(ab => ab.ID == batch.ArticleBatchID);
                        // Only the first matching ArticleBatch is used for the designation.
                        if (articleBatchSelected.Any())
                            batchNumber = articleBatchSelected.First().Designation;

                        // Batch rows carry zero quantity, total, price and base quantity, so
                        // summing Quantity or Total over the list counts only the main rows. The
                        // batch amounts go in the DocumentDetailBatchQuantity fields instead.
                        articleMovement = new cArticleMovement
                        {
                            ArticleCode = documentDetailComponent.ArticleCode,
                            ArticleDesignation = documentDetailComponent.ArticleDesignation,
                            FamilyCode = documentDetailComponent.FamilyCode,
                            FamilyDesignation = documentDetailComponent.FamilyDesignation,
                            SubFamilyCode = documentDetailComponent.SubFamilyCode,
                            SubFamilyDesignation = documentDetailComponent.SubFamilyDesignation,
                            SubSubFamilyCode = documentDetailComponent.SubSubFamilyCode,
                            SubSubFamilyDesignation = documentDetailComponent.SubSubFamilyDesignation,
                            SubSubSubFamilyCode = documentDetailComponent.SubSubSubFamilyCode,
                            SubSubSubFamilyDesignation = documentDetailComponent.SubSubSubFamilyDesignation,
                            UnitCode = documentDetailComponent.UnitCode,
                            Discount1 = documentDetailComponent.Discount1,
                            Discount2 = documentDetailComponent.Discount2,
                            EntityCode = EntityCode,
                            Document = FormattedDocumentInfo,
                            DocumentDate = DocumentDate,
                            IsBatch = 1,
                            ArticleBatchDesignation = batchNumber,
                            DocumentDetailBatchQuantity = batch.Quantity,
                            DocumentDetailBatchQuantityX = batch.QuantityX,
                            DocumentDetailBatchQuantityY = batch.QuantityY,
                            DocumentDetailBatchQuantityZ = batch.QuantityZ,
                            IsComponent = true,
                            Quantity = 0,
                            Total = 0m,
                            UnitaryPriceWithoutTaxesAfterDiscounts = 0m,
                            BaseQuantity = 0,
                            ArticleSerialNumberID = 0,
                            IsSerialNumber = 0,
                            ArticleSerialNumber = ""
                        };
                        this.listArticleMovements.Add(articleMovement);
                    }
                }
                else
                {
                    foreach (DorneTia.DocumentDetailBatch batch in reportCompanyDatabase.DocumentDetailBatches.Where(ddb => ddb.DocumentDetailID == documentDetailComponent.DocumentDetailID))
                    {
                        var articleBatchSelected = reportCompanyDatabase.ArticleBatches.Where(ab => ab.ID == batch.ArticleBatchID);
                        if (articleBatchSelected.Any())
                            batchNumber = articleBatchSelected.First().Designation;

                        // This is the same shape as the composition batch row, but with
                        // IsComponent false.
                        articleMovement = new cArticleMovement
                        {
                            ArticleCode = documentDetailComponent.ArticleCode,
                            ArticleDesignation = documentDetailComponent.ArticleDesignation,
                            FamilyCode = documentDetailComponent.FamilyCode,
                            FamilyDesignation = documentDetailComponent.FamilyDesignation,
                            SubFamilyCode = documentDetailComponent.SubFamilyCode,
                            SubFamilyDesignation = documentDetailComponent.SubFamilyDesignation,
                            SubSubFamilyCode = documentDetailComponent.SubSubFamilyCode,
                            SubSubFamilyDesignation = documentDetailComponent.SubSubFamilyDesignation,
                            SubSubSubFamilyCode = documentDetailComponent.SubSubSubFamilyCode,
                            SubSubSubFamilyDesignation = documentDetailComponent.SubSubSubFamilyDesignation,
                            UnitCode = documentDetailComponent.UnitCode,
                            Discount1 = documentDetailComponent.Discount1,
                            Discount2 = documentDetailComponent.Discount2,
                            EntityCode = EntityCode,
                            Document = FormattedDocumentInfo,
                            DocumentDate = DocumentDate,
                            IsBatch = 1,
                            IsComponent = false,
                            ArticleBatchDesignation = batchNumber,
                            DocumentDetailBatchQuantity = batch.Quantity,
                            DocumentDetailBatchQuantityX = batch.QuantityX,
                            DocumentDetailBatchQuantityY = batch.QuantityY,
                            DocumentDetailBatchQuantityZ = batch.QuantityZ,
                            Quantity = 0,
                            Total = 0m,
                            UnitaryPriceWithoutTaxesAfterDiscounts = 0m,
                            BaseQuantity = 0,
                            ArticleSerialNumberID = 0,
                            IsSerialNumber = 0,
                            ArticleSerialNumber = ""
                        };
                        this.listArticleMovements.Add(articleMovement);
                    }
                }
            }

            // Serial number rows follow the same rule as batch rows: the same checkbox-and-license
            // condition and zero amounts. The component choice below also matches the batch
            // branch.
            if (cbShowSerialNumbers.Checked &&
                CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ArticlesSerialNumbersAndBatches))
            {
                if (documentDetailComponent.IsComponent && ddlArticlesShow.SelectedValue == "1")
                {
                    foreach (var asn in reportCompanyDatabase.DocumentDetailCompositionSerialNumbers.Where(asn => asn.DocumentDetailCompositionID == documentDetailComponent.DocumentDetailCompositionID))
                    {
                        // There is one row per serial number, with IsSerialNumber set to 1 and the
                        // serial's ID and text. Batch fields stay empty.
                        articleMovement = new cArticleMovement
                        {
                            ArticleCode = documentDetailComponent.ArticleCode,
                            ArticleDesignation = documentDetailComponent.ArticleDesignation,
                            FamilyCode = documentDetailComponent.FamilyCode,
                            FamilyDesignation = documentDetailComponent.FamilyDesignation,
                            SubFamilyCode = documentDetailComponent.SubFamilyCode,
                            SubFamilyDesignation = documentDetailComponent.SubFamilyDesignation,
                            SubSubFamilyCode = documentDetailComponent.SubSubFamilyCode,
                            SubSubFamilyDesignation = documentDetailComponent.SubSubFamilyDesignation,
                            SubSubSubFamilyCode = documentDetailComponent.SubSubSubFamilyCode,
                            SubSubSubFamilyDesignation = documentDetailComponent.SubSubSubFamilyDesignation,
                            UnitCode = documentDetailComponent.UnitCode,
                            Discount1 = documentDetailComponent.Discount1,
                            Discount2 = documentDetailComponent.Discount2,
                            EntityCode = EntityCode,
                            Document = FormattedDocumentInfo,
                            DocumentDate = DocumentDate,
                            IsBatch = 0,
                            ArticleBatchDesignation = "",
                            DocumentDetailBatchQuantity = 0,
                            DocumentDetailBatchQuantityX = 0,
                            DocumentDetailBatchQuantityY = 0,
                            DocumentDetailBatchQuantityZ = 0,
                            IsComponent = true,
                            Quantity = 0,
                            Total = 0m,
                            UnitaryPriceWithoutTaxesAfterDiscounts = 0m,
                            BaseQuantity = 0,
                            ArticleSerialNumberID = asn.ID,
                            IsSerialNumber = 1,
                            ArticleSerialNumber = asn.SerialNumber
                        };
                        this.listArticleMovements.Add(articleMovement);
                    }
                }
                else
                {
                    // Non-component rows, and components when articles are not shown as "1", take
                    // their serial numbers from the document detail.
                    foreach (var asn in reportCompanyDatabase.DocumentDetailSerialNumbers.Where(asn => asn.DocumentDetailID == documentDetailComponent.DocumentDetailID))
                    {
                        articleMovement = new cArticleMovement
                        {
                            ArticleCode = documentDetailComponent.ArticleCode,
                            ArticleDesignation = documentDetailComponent.ArticleDesignation,
                            FamilyCode = documentDetailComponent.FamilyCode,
                            FamilyDesignation = documentDetailComponent.FamilyDesignation,
                            SubFamilyCode = documentDetailComponent.SubFamilyCode,
                            SubFamilyDesignation = documentDetailComponent.SubFamilyDesignation,
                            SubSubFamilyCode = documentDetailComponent.SubSubFamilyCode,
                            SubSubFamilyDesignation = documentDetailComponent.SubSubFamilyDesignation,
                            SubSubSubFamilyCode = documentDetailComponent.SubSubSubFamilyCode,
                            SubSubSubFamilyDesignation = documentDetailComponent.SubSubSubFamilyDesignation,
                            UnitCode = documentDetailComponent.UnitCode,
                            Discount1 = documentDetailComponent.Discount1,
                            Discount2 = documentDetailComponent.Discount2,
                            EntityCode = EntityCode,
                            Document = FormattedDocumentInfo,
                            DocumentDate = DocumentDate,
                            IsBatch = 0,
                            ArticleBatchDesignation = "",
                            DocumentDetailBatchQuantity = 0,
                            DocumentDetailBatchQuantityX = 0,
                            DocumentDetailBatchQuantityY = 0,
                            DocumentDetailBatchQuantityZ = 0,
                            IsComponent = false,
                            Quantity = 0,
                            Total = 0m,
                            UnitaryPriceWithoutTaxesAfterDiscounts = 0m,
                            BaseQuantity = 0,
                            ArticleSerialNumberID = asn.ID,
                            IsSerialNumber = 1,
                            ArticleSerialNumber = asn.SerialNumber
                        };
                        this.listArticleMovements.Add(articleMovement);
                    }
                }
            }
        }

        //-------
        // EVENTS
        //-------

        private void wucButton_OnCommand(string command, string argument)
        {
            // The report runs only on Confirm, and only when the document type, currency and
            // shipping type selections all pass their validators. Otherwise nothing is started and
            // no progress box is shown.
            if (command == "Confirm" &&
                bfReports.SelectionIsValid(ddlDocumentType, cvDocumentTypes) &&
                bfReports.SelectionIsValid(ddlCurrencies, cvCurrencies) &&
                bfReports.SelectionIsValid(ddlShippingTypes, cvShippingTypes))
            {
                // The progress box script is registered before the worker starts, so the client
                // shows the box that ProcessReport later updates.
                ScriptManager.RegisterStartupScript(this, this.GetType(), "ProgressBox", string.Format(ProgressBox.GetMessageBoxProgressScript(this), command), true);
                // ProcessReport runs on another thread, so the request is captured here while it
                // is still available. It is used later to format logged exceptions.
                PageRequest = this.Page.Request;
                // Starting the thread does not wait for the report, so this handler returns at
                // once. All further user feedback goes through ProgressBox.
                Global.CallMethodInANewThread(new ThreadStart(ProcessReport));
            }
        }

        /// <summary>
        /// Runs on a worker thread. It reads the filters, builds the report, then prints or exports
        /// it. It reports progress as steps out of 2, and any error is shown in the progress box
        /// rather than thrown.
        /// </summary>
        private void ProcessReport()
        {
            String script = "";

            // This is step 0 of 2, preparing.
            ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, 2, 0, Resource.GetString("ReportProgressBoxPreparing"), false, true);

            bfReports.GetSelectedOptions(ddlCurrencies);

            fromDate = WebUIBaseDefinitions.ConvertToDateTime(txtFromDate.Text, SqlDateTime.MinValue.Value).Value;
            // One day is added so the range is half-open and the whole last day is included. For
            // example, a "to" of 2 March becomes midnight of 3 March. When the box is empty the
            // default is the SqlDateTime maximum minus one day, so adding the day back cannot go
            // past the SQL range.
            toDate = WebUIBaseDefinitions.ConvertToDateTime(txtToDate.Text, SqlDateTime.MaxValue.Value.AddDays(-1)).Value.AddDays(1);
            familyFromCode = txtFromFamilyCode.Text;
            familyToCode = txtToFamilyCode.Text;
            subFamilyFromCode = txtFromSubFamilyCode.Text;
            subFamilyToCode = txtToSubFamilyCode.Text;
            subSubFamilyFromCode = txtFromSubSubFamilyCode.Text;
            subSubFamilyToCode = txtToSubSubFamilyCode.Text;
            subSubSubFamilyFromCode = txtFromSubSubSubFamilyCode.Text;
            subSubSubFamilyToCode = txtToSubSubSubFamilyCode.Text;
            articleFromCode = txtArticleFromCode.Text;
            articleToCode = txtArticleToCode.Text;
            warehouseFromCode = txtWarehouseFromCode.Text;
            warehouseToCode = txtWarehouseToCode.Text;
            entityFromCode = txtSupplierFromCode.Text;
            entityToCode = txtSupplierToCode.Text;
            terminalFromCode = txtTerminalFromCode.Text;
            terminalToCode = txtTerminalToCode.Text;
            userFromCode = txtUserFrom.Text;
            userToCode = txtUserTo.Text;
            // The combo values are bytes that map directly onto the enum values.
            currencyToUse = (ReportTools.eCurrencyToUse)Convert.ToByte(ddlCurrencyToUse.SelectedValue);
            currencyCode = txtCurrencyCode.Text;
            articlesShow = (ReportTools.eArticlesShow)Convert.ToByte(ddlArticlesShow.SelectedValue);

            groupedByFamily = cbGroupedByFamily.Checked;

            // Each run increments the counter, giving it a new window name and export file. This
            // cast needs ViewState to hold an int under this key before the first Confirm.
            ViewState["purchasesArticleMovementsWindowID"] = (int)ViewState["purchasesArticleMovementsWindowID"] + 1;

            // toDate was moved one day forward above, so AddDays(-1) passes the last day the user
            // chose, not the day after it.
            DorneTia.DorneTiaDataContext reportCompanyDatabase = GetReadOnlyDatabase(toDate.AddDays(-1));

            // The exception is kept instead of rethrown, so the thread can log it and switch the
            // progress box to an error state.
            Exception e = null;
            try
            {
                runRpt(reportCompanyDatabase);
            }
            catch (Exception ex)
            {
                e = ex;
            }

            // This is step 1 of 2. It is set even when building failed, and the error state then
            // replaces it.
            ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, 2, 1, Resource.GetString("ReportProgressBoxPrinting"), false, true);

            if (e == null)
            {
                Exception eRun = null;
                // A SendTo value of 1 means printing to the terminal's report printer. Every other
                // value exports the report and then opens a window on the exported file.
                if (Convert.ToByte(ddlSendTo.SelectedValue) == 1)
                {
                    eRun = ReportMethod.printRpt(rpt, CurrentSession.TerminalConfiguration.PrinterReports);
                }
                else
                {
                    // The window ID is passed along so each run gets its own export file name.
                    eRun = ReportMethod.exportRpt(CurrentSession.Company, CurrentSession.TerminalConfiguration, CurrentSession.Path, (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue), (ReportTools.eDocumentFormat)Convert.ToByte(ddlDocType.SelectedValue), CurrentSession.TerminalConfiguration.DefaultZoomReports, rpt, report, CurrentSession.TerminalConfiguration.Code, (int)ViewState["purchasesArticleMovementsWindowID"]);

                    if (eRun == null)
                    {
                        // The window name combines the report name and the run counter, so
                        // successive runs open separate windows.
                        script = cWindow.CleanOpenWindowScript(ReportMethod.GetOpenReportWindowScript(this, "ViewReport" + report + ViewState["purchasesArticleMovementsWindowID"], "|PurchasesArticleMovementsReport", ReportMethod.FullHTTPExportFilename, false));
                    }
                }

                rpt.Dispose();
                rpt = null;
                ReportMethod = null;

                // A print or export error is logged as fatal. The message depends on whether the
                // run was a print or an export.
                if (eRun != null)
                {
                    this.LogTools.Add(LogTools.eType.FatalError, eRun.Message, Global.GetFormatedException(eRun, PageRequest));
                    ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Error, -1, -1, Convert.ToByte(ddlSendTo.SelectedValue) == 1 ? Resource.GetString("ReportErrorPrinting") : Resource.GetString("ReportErrorRunning"));
                    return;
                }
            }
            else
            {
                this.LogTools.Add(LogTools.eType.FatalError, e.Message, Global.GetFormatedException(e, PageRequest));
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Error, -1, -1, Resource.GetString("ReportErrorRunning"));
                return;
            }

            // A script exists only after a successful export, so printing simply closes the box at
            // step 2 of 2.
            if (!String.IsNullOrEmpty(script))
            {
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.ExecuteScriptAndClose, 2, 2, "", false, false, script);
            }
            else
            {
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Close, 2, 2);
            }
        }

        protected void txtFromFamilyCode_TextChanged(object sender, EventArgs e)
        {
            // The "to" code takes the "from" value, so typing one code filters to just that family
            // until the "to" box is changed.
            this.txtToFamilyCode.Text = this.txtFromFamilyCode.Text;
            this.bfFamily.ChangedFamilyFilter();
            // IMPORTANT: Set focus back to the 'To' text box only
            // This prevents focus from being set on the 'From' text box leading to an endless loop
            this.txtToFamilyCode.Focus();
        }

        protected void txtToFamilyCode_TextChanged(object sender, EventArgs e)
        {
            // When the "from" box changes, the filter update runs from both handlers because the
            // "to" box is edited there too.
            this.bfFamily.ChangedFamilyFilter();
            // The next level's box is focused only when enabled, since deeper levels can be
            // disabled by the configured number of sub-family levels.
            if (this.txtFromSubFamilyCode.Enabled)
            {
                this.txtFromSubFamilyCode.Focus();
            }
        }

        protected void txtFromSubFamilyCode_TextChanged(object sender, EventArgs e)
        {
            this.txtToSubFamilyCode.Text = this.txtFromSubFamilyCode.Text;
            this.bfFamily.ChangedSubFamilyFilter();
            // IMPORTANT: Set focus back to the 'To' text box only
            // This prevents focus from being set on the 'From' text box leading to an endless loop
            this.txtToSubFamilyCode.Focus();
        }

        protected void txtToSubFamilyCode_TextChanged(object sender, EventArgs e)
        {
            this.bfFamily.ChangedSubFamilyFilter();
            if (this.txtFromSubSubFamilyCode.Enabled)
            {
                this.txtFromSubSubFamilyCode.Focus();
            }
        }

        protected void txtFromSubSubFamilyCode_TextChanged(object sender, EventArgs e)
        {
            this.txtToSubSubFamilyCode.Text = this.txtFromSubSubFamilyCode.Text;
            this.bfFamily.ChangedSubSubFamilyFilter();
            // IMPORTANT: Set focus back to the 'To' text box only
            // This prevents focus from being set on the 'From' text box leading to an endless loop
            this.txtToSubSubFamilyCode.Focus();
        }

        protected void txtToSubSubFamilyCode_TextChanged(object sender, EventArgs e)
        {
            this.bfFamily.ChangedSubSubFamilyFilter();
            if (this.txtFromSubSubSubFamilyCode.Enabled)
            {
                this.txtFromSubSubSubFamilyCode.Focus();
            }
        }

        protected void txtFromSubSubSubFamilyCode_TextChanged(object sender, EventArgs e)
        {
            // This is the deepest level, so there is no further filter to refresh.
            this.txtToSubSubSubFamilyCode.Text = this.txtFromSubSubSubFamilyCode.Text;
            // IMPORTANT: Set focus back to the 'To' text box only
            // This prevents focus from being set on the 'From' text box leading to an endless loop
            this.txtToSubSubSubFamilyCode.Focus();
        }

        protected void ddlSendTo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The form height grows 20 pixels per configured sub-family level, defaulting to 2
            // levels. For example, 3 levels give 480 + 60 = 540.
            ReportMethods.SetReportsFormWindowSize(640, 480 + 20 * this.generalConfiguration.MaximumSubFamilyLevel.GetValueOrDefault(2), this, PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, report, (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue), ref exportRow, ref ddlDocType, ReportMethod, panelFormFields);
        }

        //-------
        // METHODS
        //-------

        private void BindReport()
        {
            // The defaults span every code, so an untouched form reports everything. Numeric codes
            // run from 0 to all nines, and text codes run from empty to a string of Z's.
            txtFromFamilyCode.Text = "0";
            txtToFamilyCode.Text = "999999";
            txtFromSubFamilyCode.Text = "0";
            txtToSubFamilyCode.Text = "999999";
            txtFromSubSubFamilyCode.Text = "0";
            txtToSubSubFamilyCode.Text = "999999";
            txtFromSubSubSubFamilyCode.Text = "0";
            txtToSubSubSubFamilyCode.Text = "999999";
            txtArticleFromCode.Text = "";
            txtArticleToCode.Text = "ZZZZZZZZZZZZZZZZZZZZZ";
            txtWarehouseFromCode.Text = "0";
            txtWarehouseToCode.Text = "9999";
            txtSupplierFromCode.Text = "0";
            txtSupplierToCode.Text = "9999999";
            txtTerminalFromCode.Text = "0";
            txtTerminalToCode.Text = "9999";
            txtUserFrom.Text = "";
            txtUserTo.Text = "ZZZZZZZZZZ";
        }

        //-------
        // CLASSES
        //-------

        private class cArticleMovement
        {
            public DorneTia.Article Article;
            public int DocumentDetailCompositionID;
            public int DocumentDetailID;
            public eArticleType ArticleType;

            public string ArticleCode { get; set; }
            public string ArticleDesignation { get; set; }
            public int FamilyCode { get; set; }
            public string FamilyDesignation { get; set; }
            /// <summary>
            /// Sub-family codes are nullable because an article need not have every family level.
            /// </summary>
            public int? SubFamilyCode { get; set; }
            public string SubFamilyDesignation { get; set; }
            public int? SubSubFamilyCode { get; set; }
            public string SubSubFamilyDesignation { get; set; }
            public int? SubSubSubFamilyCode { get; set; }
            public string SubSubSubFamilyDesignation { get; set; }
            public string UnitCode { get; set; }
            public decimal Discount1 { get; set; }
            public decimal Discount2 { get; set; }
            /// <summary>
            /// Quantity is negative on "-" documents.
            /// </summary>
            public double Quantity { get; set; }
            public double BaseQuantity { get; set; }
            public decimal Total { get; set; }
            public decimal UnitaryPriceWithoutTaxesAfterDiscounts { get; set; }
            public int EntityCode { get; set; }
            public string Document { get; set; }
            public DateTime DocumentDate { get; set; }
            public bool IsComponent { get; set; }
            /// <summary>
            /// IsBatch and IsSerialNumber are used as 0/1 flags stored as ints.
            /// </summary>
            public int IsBatch { get; set; }
            public string ArticleBatchDesignation { get; set; }
            public double DocumentDetailBatchQuantity { get; set; }
            public double DocumentDetailBatchQuantityX { get; set; }
            public double DocumentDetailBatchQuantityY { get; set; }
            public double DocumentDetailBatchQuantityZ { get; set; }
            public int ArticleSerialNumberID { get; set; }
            public int IsSerialNumber { get; set; }
            public string ArticleSerialNumber { get; set; }
        }
    }
}
