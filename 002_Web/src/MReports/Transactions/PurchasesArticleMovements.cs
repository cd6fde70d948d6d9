/*
 * Builds a purchases report of article movements from supplier documents and then prints it or
 * exports it. The Confirm command checks the selections and runs ProcessReport on a new thread,
 * which updates a progress box as it works. ProcessReport copies the filter controls into the
 * page's fields, opens a database for the end date and calls runRpt. runRpt filters the document
 * lines and turns each line, or each of its components, into signed movements through
 * AddArticleValues, which also adds rows for batches and serial numbers. It then sorts the
 * collected rows, binds them to a report layout and runs the report. The TextChanged handlers keep
 * each family range's bounds in step.
 */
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
        /// <summary>
        /// Loads the layout, fills labels, holds the filter summary lines and does the printing or
        /// exporting. ProcessReport sets it to null after output, together with rpt, and
        /// ddlSendTo_SelectedIndexChanged also uses it to resize the form.
        /// </summary>
        private ReportMethods ReportMethod = new ReportMethods();

        /// <summary>
        /// The same name picks the layout file, the export file name and the name of the report
        /// window.
        /// </summary>
        private string report = "PurchasesArticleMovements";
        /// <summary>
        /// The range bounds are copied from the text boxes in ProcessReport. runRpt fills the empty
        /// non-family bounds with the defaults that BindReport writes, and leaves a filter out when
        /// both bounds still match those defaults.
        /// </summary>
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
        /// <summary>
        /// Decides both the first sort key in runRpt and whether the report's family group header
        /// and footer are shown.
        /// </summary>
        private bool groupedByFamily = true;

        /// <summary>
        /// Read only when currencyToUse is not Local; the report currency is then looked up by this
        /// code.
        /// </summary>
        private string currencyCode = "";

        /// <summary>
        /// Every row the report prints is collected here by AddArticleValues. runRpt clears the
        /// list before a run and binds a sorted copy of it, not the list itself.
        /// </summary>
        private List<cArticleMovement> listArticleMovements = new List<cArticleMovement>();

        /// <summary>
        /// Appends the movement row for one line or component and gives it a sign from
        /// ReportOperationType. When the matching check boxes and the license allow it, it then
        /// appends a row for each batch and each serial number found for it. Batch and serial rows
        /// carry no quantity or amount of their own.
        /// </summary>
        private void AddArticleValues(
            DorneTia.DorneTiaDataContext reportCompanyDatabase,
            cArticleMovement documentDetailComponent, 
            string ReportOperationType,
            int EntityCode, 
            string FormattedDocumentInfo, 
            DateTime DocumentDate)
        {
            // Quantity, Total, unit price and BaseQuantity are not set here and start at zero, so
            // the sign step below is the only thing that fills them. The two ID fields are not
            // copied, because only the batch and serial lookups below need them.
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

            // "+" copies the amounts and "-" negates them. For example, a quantity of 5 on a "-"
            // document becomes -5. Any other value leaves all four amounts at zero, and the row is
            // still added.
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

            // The main row goes into the list before its batch and serial rows. The index tiebreak
            // in runRpt's sort keeps that order.
            this.listArticleMovements.Add(articleMovement);

            // Batch rows need both the check box and the serial-numbers-and-batches license
            // option.
            if (cbShowBatches.Checked && CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ArticlesSerialNumbersAndBatches))
            {
                string batchNumber = "";
                // A component row read while the articles-show value is "1" looks up its batches
                // by composition ID. Every other row looks them up by its document line ID.
                if (documentDetailComponent.IsComponent && ddlArticlesShow.SelectedValue == "1")
                {
                    foreach (DorneTia.DocumentDetailCompositionBatch batch in reportCompanyDatabase.DocumentDetailCompositionBatches.Where(ddcb => ddcb.DocumentDetailCompositionID == documentDetailComponent.DocumentDetailCompositionID))
                    {
                        // The batch designation is read from the article batch record. Any and
                        // then First run two queries for each batch.
                        var articleBatchSelected = reportCompanyDatabase.ArticleBatches.Where(ab => ab.ID == batch.ArticleBatchID);
                        if (articleBatchSelected.Any())
                            batchNumber = articleBatchSelected.First().Designation;

                        // The batch's own quantities go into the batch columns, and Quantity and
                        // Total stay at zero, so only the main row carries the movement's amounts.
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
                    // Batches of a plain document line are matched on DocumentDetailID.
                    foreach (DorneTia.DocumentDetailBatch batch in reportCompanyDatabase.DocumentDetailBatches.Where(ddb => ddb.DocumentDetailID == documentDetailComponent.DocumentDetailID))
                    {
                        var articleBatchSelected = reportCompanyDatabase.ArticleBatches.Where(ab => ab.ID == batch.ArticleBatchID);
                        if (articleBatchSelected.Any())
                            batchNumber = articleBatchSelected.First().Designation;

                        // The same shape as the component batch row, but flagged as not a
                        // component.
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

            // Serial number rows are gated by their own check box and the same license option that
            // batches use.
            if (cbShowSerialNumbers.Checked &&
                CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ArticlesSerialNumbersAndBatches))
            {
                if (documentDetailComponent.IsComponent && ddlArticlesShow.SelectedValue == "1")
                {
                    // Serial numbers of a component are matched on its composition ID.
                    foreach (var asn in reportCompanyDatabase.DocumentDetailCompositionSerialNumbers.Where(asn => asn.DocumentDetailCompositionID == documentDetailComponent.DocumentDetailCompositionID))
                    {
                        // Each serial number becomes one row with IsSerialNumber 1, holding the
                        // record's ID and serial text and no amounts.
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
                    // Serial numbers of a plain document line are matched on DocumentDetailID.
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
            // Only "Confirm" starts a run, and only when the document type, currency and shipping
            // type selections pass their validators. The && stops at the first selection that
            // fails.
            if (command == "Confirm" &&
                bfReports.SelectionIsValid(ddlDocumentType, cvDocumentTypes) &&
                bfReports.SelectionIsValid(ddlCurrencies, cvCurrencies) &&
                bfReports.SelectionIsValid(ddlShippingTypes, cvShippingTypes))
            {
                // The progress box script is registered in this response, before the work starts,
                // so the browser can follow the progress that ProcessReport posts.
                ScriptManager.RegisterStartupScript(this, this.GetType(), "ProgressBox", string.Format(ProgressBox.GetMessageBoxProgressScript(this), command), true);
                // The request is kept because the background thread passes it to
                // Global.GetFormatedException when it logs a failure.
                PageRequest = this.Page.Request;
                // The handler returns straight away. Everything after this point happens in
                // ProcessReport on the other thread.
                Global.CallMethodInANewThread(new ThreadStart(ProcessReport));
            }
        }

        /// <summary>
        /// Reads the filters, runs the report, and then prints or exports it. It reports its steps
        /// 0, 1 and 2 of 2 to the progress box, and ends in either an error state or a close.
        /// </summary>
        private void ProcessReport()
        {
            // The script stays empty unless an export succeeds, and its value decides how the
            // progress box closes at the end.
            String script = "";

            ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, 2, 0, Resource.GetString("ReportProgressBoxPreparing"), false, true);

            bfReports.GetSelectedOptions(ddlCurrencies);

            // txtFromDate is converted with SqlDateTime.MinValue given as the default.
            fromDate = WebUIBaseDefinitions.ConvertToDateTime(txtFromDate.Text, SqlDateTime.MinValue.Value).Value;
            // One day is added because the query uses a strict "<" on toDate. For example, a to
            // date of 31/01 becomes 01/02 00:00, so a line dated 31/01 at 14:00 is still included.
            // The default is SqlDateTime.MaxValue minus one day, so adding the day stays inside
            // the SQL date range.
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
            // The supplier text boxes supply the entity range, and runRpt compares it with
            // EntityCode.
            entityFromCode = txtSupplierFromCode.Text;
            entityToCode = txtSupplierToCode.Text;
            terminalFromCode = txtTerminalFromCode.Text;
            terminalToCode = txtTerminalToCode.Text;
            userFromCode = txtUserFrom.Text;
            userToCode = txtUserTo.Text;
            // SelectedValue must parse as a byte; Convert.ToByte throws otherwise, and this
            // happens outside the try block below.
            currencyToUse = (ReportTools.eCurrencyToUse)Convert.ToByte(ddlCurrencyToUse.SelectedValue);
            currencyCode = txtCurrencyCode.Text;
            articlesShow = (ReportTools.eArticlesShow)Convert.ToByte(ddlArticlesShow.SelectedValue);

            groupedByFamily = cbGroupedByFamily.Checked;

            // A counter is bumped on each run. It becomes part of the report window name and is
            // passed to the export. The (int) cast needs the key to already hold an int.
            ViewState["purchasesArticleMovementsWindowID"] = (int)ViewState["purchasesArticleMovementsWindowID"] + 1;

            // The database is chosen for the last included day. Subtracting the added day again
            // gives back the date the user entered.
            DorneTia.DorneTiaDataContext reportCompanyDatabase = GetReadOnlyDatabase(toDate.AddDays(-1));

            // A failure in runRpt is kept rather than thrown, so the thread can log it and set the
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

            ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, 2, 1, Resource.GetString("ReportProgressBoxPrinting"), false, true);

            if (e == null)
            {
                Exception eRun = null;
                // A send-to value of 1 prints on the terminal's report printer. Any other value
                // exports with the chosen destination, format and zoom.
                if (Convert.ToByte(ddlSendTo.SelectedValue) == 1)
                {
                    eRun = ReportMethod.printRpt(rpt, CurrentSession.TerminalConfiguration.PrinterReports);
                }
                else
                {
                    eRun = ReportMethod.exportRpt(CurrentSession.Company, CurrentSession.TerminalConfiguration, CurrentSession.Path, (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue), (ReportTools.eDocumentFormat)Convert.ToByte(ddlDocType.SelectedValue), CurrentSession.TerminalConfiguration.DefaultZoomReports, rpt, report, CurrentSession.TerminalConfiguration.Code, (int)ViewState["purchasesArticleMovementsWindowID"]);

                    // The report window is opened only for a successful export. Its name joins
                    // "ViewReport", the report name and the window counter.
                    if (eRun == null)
                    {
                        script = cWindow.CleanOpenWindowScript(ReportMethod.GetOpenReportWindowScript(this, "ViewReport" + report + ViewState["purchasesArticleMovementsWindowID"], "|PurchasesArticleMovementsReport", ReportMethod.FullHTTPExportFilename, false));
                    }
                }

                // The report and ReportMethod are released whether the output worked or not,
                // before the error check below.
                rpt.Dispose();
                rpt = null;
                ReportMethod = null;

                if (eRun != null)
                {
                    this.LogTools.Add(LogTools.eType.FatalError, eRun.Message, Global.GetFormatedException(eRun, PageRequest));
                    // The message depends on whether printing or exporting failed.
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

            // After an export, the progress box runs the window script and closes. After printing,
            // it only closes.
            if (!String.IsNullOrEmpty(script))
            {
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.ExecuteScriptAndClose, 2, 2, "", false, false, script);
            }
            else
            {
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Close, 2, 2);
            }
        }

        /// <summary>
        /// Copying From into To makes a single code the default range before the family filter is
        /// refreshed.
        /// </summary>
        protected void txtFromFamilyCode_TextChanged(object sender, EventArgs e)
        {
            this.txtToFamilyCode.Text = this.txtFromFamilyCode.Text;
            this.bfFamily.ChangedFamilyFilter();
            // IMPORTANT: Set focus back to the 'To' text box only
            // This prevents focus from being set on the 'From' text box leading to an endless loop
            this.txtToFamilyCode.Focus();
        }

        /// <summary>
        /// After the range is refreshed, focus moves on to the next level's From box, but only when
        /// that level is enabled.
        /// </summary>
        protected void txtToFamilyCode_TextChanged(object sender, EventArgs e)
        {
            this.bfFamily.ChangedFamilyFilter();
            if (this.txtFromSubFamilyCode.Enabled)
            {
                this.txtFromSubFamilyCode.Focus();
            }
        }

        /// <summary>
        /// The same copy-then-refresh pattern as the family level, one level down.
        /// </summary>
        protected void txtFromSubFamilyCode_TextChanged(object sender, EventArgs e)
        {
            this.txtToSubFamilyCode.Text = this.txtFromSubFamilyCode.Text;
            this.bfFamily.ChangedSubFamilyFilter();
            // IMPORTANT: Set focus back to the 'To' text box only
            // This prevents focus from being set on the 'From' text box leading to an endless loop
            this.txtToSubFamilyCode.Focus();
        }

        /// <summary>
        /// Focus moves to the third level only when its From box is enabled.
        /// </summary>
        protected void txtToSubFamilyCode_TextChanged(object sender, EventArgs e)
        {
            this.bfFamily.ChangedSubFamilyFilter();
            if (this.txtFromSubSubFamilyCode.Enabled)
            {
                this.txtFromSubSubFamilyCode.Focus();
            }
        }

        /// <summary>
        /// The same copy-then-refresh pattern at the third level.
        /// </summary>
        protected void txtFromSubSubFamilyCode_TextChanged(object sender, EventArgs e)
        {
            this.txtToSubSubFamilyCode.Text = this.txtFromSubSubFamilyCode.Text;
            this.bfFamily.ChangedSubSubFamilyFilter();
            // IMPORTANT: Set focus back to the 'To' text box only
            // This prevents focus from being set on the 'From' text box leading to an endless loop
            this.txtToSubSubFamilyCode.Focus();
        }

        /// <summary>
        /// Focus moves to the fourth level only when its From box is enabled.
        /// </summary>
        protected void txtToSubSubFamilyCode_TextChanged(object sender, EventArgs e)
        {
            this.bfFamily.ChangedSubSubFamilyFilter();
            if (this.txtFromSubSubSubFamilyCode.Enabled)
            {
                this.txtFromSubSubSubFamilyCode.Focus();
            }
        }

        /// <summary>
        /// The deepest level calls no bfFamily filter refresh, since no level below it depends on
        /// it.
        /// </summary>
        protected void txtFromSubSubSubFamilyCode_TextChanged(object sender, EventArgs e)
        {
            this.txtToSubSubSubFamilyCode.Text = this.txtFromSubSubSubFamilyCode.Text;
            // IMPORTANT: Set focus back to the 'To' text box only
            // This prevents focus from being set on the 'From' text box leading to an endless loop
            this.txtToSubSubSubFamilyCode.Focus();
        }

        protected void ddlSendTo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The form height grows by 20 for each sub-family level, and a missing level count
            // counts as 2. For example, 3 levels gives 480 + 60 = 540. The export row and the
            // format list are passed by ref for the helper to adjust.
            ReportMethods.SetReportsFormWindowSize(640, 480 + 20 * this.generalConfiguration.MaximumSubFamilyLevel.GetValueOrDefault(2), this, PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, report, (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue), ref exportRow, ref ddlDocType, ReportMethod, panelFormFields);
        }

        //-------
        // METHODS
        //-------

        private void BindReport()
        {
            // These strings are the same defaults runRpt checks against. For example, warehouse 0
            // to 9999 adds no warehouse condition. The family bounds are always applied as
            // numbers, because runRpt only skips them when they are empty.
            txtFromFamilyCode.Text = "0";
            txtToFamilyCode.Text = "999999";
            txtFromSubFamilyCode.Text = "0";
            txtToSubFamilyCode.Text = "999999";
            txtFromSubSubFamilyCode.Text = "0";
            txtToSubSubFamilyCode.Text = "999999";
            txtFromSubSubSubFamilyCode.Text = "0";
            txtToSubSubSubFamilyCode.Text = "999999";
            txtArticleFromCode.Text = "";
            // The article and user upper defaults must match runRpt's literals exactly, or the
            // filter is applied even when the range is left unchanged.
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

        /// <summary>
        /// Builds the report: the lines of the supplier documents of the chosen dates, types and
        /// ranges that are not deleted, one movement a line (with the components of compositions
        /// when they are shown), signed by the document type's operation, in the chosen currency.
        /// </summary>
        private void runRpt(DorneTia.DorneTiaDataContext reportCompanyDatabase)
        {
            // Empty bounds get the defaults before the comparisons below. An empty article or user
            // From bound already works as the open lower end, so those two are not defaulted.
            if (string.IsNullOrEmpty(warehouseFromCode)) warehouseFromCode = "0";
            if (string.IsNullOrEmpty(warehouseToCode)) warehouseToCode = "9999";
            if (string.IsNullOrEmpty(entityFromCode)) entityFromCode = "0";
            if (string.IsNullOrEmpty(entityToCode)) entityToCode = "9999999";
            if (string.IsNullOrEmpty(terminalFromCode)) terminalFromCode = "0";
            if (string.IsNullOrEmpty(terminalToCode)) terminalToCode = "9999";
            if (string.IsNullOrEmpty(userToCode)) userToCode = "ZZZZZZZZZZ";
            if (string.IsNullOrEmpty(articleToCode)) articleToCode = "ZZZZZZZZZZZZZZZZZZZZZ";

            // The local currency comes from the configuration. The report currency is either that
            // currency or the one named by currencyCode.
            BFCalculation bfCalculation = new BFCalculation(reportCompanyDatabase, generalConfiguration);
            BFCurrency bfCurrency = new BFCurrency(reportCompanyDatabase);
            DorneTia.Currency localCurrency = bfCurrency.GetCurrencyInfo(generalConfiguration.LocalCurrencyID);
            DorneTia.Currency reportCurrency = currencyToUse == ReportTools.eCurrencyToUse.Local ? localCurrency : bfCurrency.GetCurrencyFromCode(currencyCode);

            // The base query keeps lines dated in [fromDate, toDate) from non-deleted,
            // non-descriptive document transactions with suppliers.
            var detailQuery = reportCompanyDatabase.ViewReportDocumentDetails
                .Where(vrdd => vrdd.DocumentDate >= fromDate && vrdd.DocumentDate < toDate && vrdd.TransactionType == (byte)eTransactionType.Document &&
                    vrdd.EntityType == (byte)eEntityType.Supplier && vrdd.IsDeleted == false && vrdd.IsDescriptive == false);

            // An empty family bound leaves that side of the range open.
            if (!string.IsNullOrEmpty(familyFromCode)) { int code = Convert.ToInt32(familyFromCode); detailQuery = detailQuery.Where(vrdd => vrdd.FamilyCode >= code); }
            // A family code that is not numeric makes Convert.ToInt32 throw, and ProcessReport
            // then reports a run error.
            if (!string.IsNullOrEmpty(familyToCode)) { int code = Convert.ToInt32(familyToCode); detailQuery = detailQuery.Where(vrdd => vrdd.FamilyCode <= code); }
            // A sub-family range is applied only when its row is visible and the range differs
            // from 0 to 999999. Skipping the default range keeps lines whose SubFamilyCode is
            // null, which a ">=" comparison would otherwise drop.
            if (TRSubFamily.Visible && (subFamilyFromCode != "0" || subFamilyToCode != "999999"))
            {
                if (!string.IsNullOrEmpty(subFamilyFromCode)) { int code = Convert.ToInt32(subFamilyFromCode); detailQuery = detailQuery.Where(vrdd => vrdd.SubFamilyCode >= code); }
                if (!string.IsNullOrEmpty(subFamilyToCode)) { int code = Convert.ToInt32(subFamilyToCode); detailQuery = detailQuery.Where(vrdd => vrdd.SubFamilyCode <= code); }
            }
            // The same rule as the sub-family level, for the third level.
            if (TRSubSubFamily.Visible && (subSubFamilyFromCode != "0" || subSubFamilyToCode != "999999"))
            {
                if (!string.IsNullOrEmpty(subSubFamilyFromCode)) { int code = Convert.ToInt32(subSubFamilyFromCode); detailQuery = detailQuery.Where(vrdd => vrdd.SubSubFamilyCode >= code); }
                if (!string.IsNullOrEmpty(subSubFamilyToCode)) { int code = Convert.ToInt32(subSubFamilyToCode); detailQuery = detailQuery.Where(vrdd => vrdd.SubSubFamilyCode <= code); }
            }
            // The same rule again, for the fourth level.
            if (TRSubSubSubFamily.Visible && (subSubSubFamilyFromCode != "0" || subSubSubFamilyToCode != "999999"))
            {
                if (!string.IsNullOrEmpty(subSubSubFamilyFromCode)) { int code = Convert.ToInt32(subSubSubFamilyFromCode); detailQuery = detailQuery.Where(vrdd => vrdd.SubSubSubFamilyCode >= code); }
                if (!string.IsNullOrEmpty(subSubSubFamilyToCode)) { int code = Convert.ToInt32(subSubSubFamilyToCode); detailQuery = detailQuery.Where(vrdd => vrdd.SubSubSubFamilyCode <= code); }
            }
            if (articleFromCode != "" || articleToCode != "ZZZZZZZZZZZZZZZZZZZZZ")
            {
                // The bounds are compared as strings, not numbers. For example, From "A" to "B"
                // includes "AB" but excludes "BA", because "BA" sorts after "B".
                detailQuery = detailQuery.Where(vrdd => string.Compare(vrdd.ArticleCode, articleFromCode) >= 0 && string.Compare(vrdd.ArticleCode, articleToCode) <= 0);
            }
            if (warehouseFromCode != "0" || warehouseToCode != "9999")
            {
                // Warehouse codes are parsed as Int16, so a bound above 32767 throws
                // OverflowException and ends as a run error.
                short warehouseFrom = Convert.ToInt16(warehouseFromCode), warehouseTo = Convert.ToInt16(warehouseToCode);
                detailQuery = detailQuery.Where(vrdd => vrdd.WarehouseSourceCode >= warehouseFrom && vrdd.WarehouseSourceCode <= warehouseTo);
            }
            if (terminalFromCode != "0" || terminalToCode != "9999")
            {
                // The terminal range is applied only when it differs from the defaults 0 to 9999.
                int terminalFrom = Convert.ToInt32(terminalFromCode), terminalTo = Convert.ToInt32(terminalToCode);
                detailQuery = detailQuery.Where(vrdd => vrdd.TerminalCode >= terminalFrom && vrdd.TerminalCode <= terminalTo);
            }
            if (entityFromCode != "0" || entityToCode != "9999999")
            {
                // The supplier range is applied only when it differs from the defaults 0 to
                // 9999999.
                int entityFrom = Convert.ToInt32(entityFromCode), entityTo = Convert.ToInt32(entityToCode);
                detailQuery = detailQuery.Where(vrdd => vrdd.EntityCode >= entityFrom && vrdd.EntityCode <= entityTo);
            }
            if (userFromCode != "" || userToCode != "ZZZZZZZZZZ")
            {
                // User logins are compared as strings, in the same way as the article range.
                detailQuery = detailQuery.Where(vrdd => string.Compare(vrdd.UserLogin, userFromCode) >= 0 && string.Compare(vrdd.UserLogin, userToCode) <= 0);
            }
            var selectedDocumentTypeCodes = bfReports.GetSelectedOptions(ddlDocumentType, false);
            // The document type condition is always added, whatever Item2 holds, so only the
            // listed type codes are reported.
            detailQuery = detailQuery.Where(vrdd => selectedDocumentTypeCodes.Item1.Contains(vrdd.DocumentTypeCode));
            var selectedShippingTypes = bfReports.GetSelectedOptions(ddlShippingTypes, false);
            // The shipping condition is added only when Item2 is false.
            if (!selectedShippingTypes.Item2)
            {
                // A null shipping type is compared as "", so lines without one can still match an
                // empty option.
                detailQuery = detailQuery.Where(vrdd => selectedShippingTypes.Item1.Contains(vrdd.ShippingTypeCode ?? ""));
            }
            var selectedCurrencyCodes = bfReports.GetSelectedOptions(ddlCurrencies, false);
            // The currency condition is also added only when Item2 is false.
            if (!selectedCurrencyCodes.Item2)
            {
                detailQuery = detailQuery.Where(vrdd => selectedCurrencyCodes.Item1.Contains(vrdd.CurrencyCode));
            }

            // Clearing the list keeps rows from an earlier run out of this report.
            listArticleMovements.Clear();
            // The lines are read in date, number and line order and materialised with ToList,
            // because the loop body runs further queries on the same data context.
            foreach (var detail in detailQuery.OrderBy(vrdd => vrdd.DocumentDate).ThenBy(vrdd => vrdd.DocumentNumber).ThenBy(vrdd => vrdd.SortOrder).ToList())
            {
                DorneTia.Currency documentCurrency = bfCurrency.GetCurrencyInfo(detail.DocumentCurrencyID);
                // Amounts are converted from the document's currency into the report currency,
                // using article rounding and purchase prices.
                Func<decimal, decimal> convert = value => bfCalculation.ConvertCurrency(documentCurrency, value, reportCurrency, eCurrencyRoundType.Article, eCurrencyPriceType.Purchase, detail.TriangulationCurrencyPrice, detail.TriangulationCurrencyPrice);
                // For example, type "FC" and number 12 give the document text "FC 12".
                string documentInfo = detail.DocumentTypeCode + " " + detail.DocumentNumber;
                // A line with no entity gets entity code 0.
                int entityCode = detail.EntityCode ?? 0;

                // A composition shows its components in its place when the components are asked for.
                var components = articlesShow == ReportTools.eArticlesShow.Composition
                    ? reportCompanyDatabase.ViewReportDocumentDetailCompositions.Where(vrddc => vrddc.DocumentDetailID == detail.DocumentDetailID && vrddc.ParentDocumentDetailCompositionID == null).ToList()
                    : new List<ViewReportDocumentDetailComposition>();
                // When no components are asked for, or a composition has no top-level components,
                // the line itself becomes one movement with its converted amounts.
                if (components.Count == 0)
                {
                    AddArticleValues(reportCompanyDatabase, new cArticleMovement
                    {
                        DocumentDetailID = detail.DocumentDetailID,
                        ArticleType = (eArticleType)detail.ArticleType,
                        ArticleCode = detail.ArticleCode,
                        ArticleDesignation = detail.ArticleDesignation,
                        FamilyCode = detail.FamilyCode,
                        FamilyDesignation = detail.FamilyDesignation,
                        SubFamilyCode = detail.SubFamilyCode,
                        SubFamilyDesignation = detail.SubFamilyDesignation,
                        SubSubFamilyCode = detail.SubSubFamilyCode,
                        SubSubFamilyDesignation = detail.SubSubFamilyDesignation,
                        SubSubSubFamilyCode = detail.SubSubSubFamilyCode,
                        SubSubSubFamilyDesignation = detail.SubSubSubFamilyDesignation,
                        UnitCode = detail.UnitCode,
                        Discount1 = (decimal)detail.DiscountPercentage1,
                        Discount2 = (decimal)detail.DiscountPercentage2,
                        Quantity = detail.Quantity,
                        BaseQuantity = detail.BaseQuantity,
                        Total = convert(detail.TotalWithoutTaxes),
                        UnitaryPriceWithoutTaxesAfterDiscounts = convert(detail.UnitaryPriceWithoutTaxesAfterDiscounts),
                        IsComponent = false
                    }, detail.ReportOperationType, entityCode, documentInfo, detail.DocumentDate);
                }
                // Only top-level components are read, because the parent ID filter is null. Each
                // one takes the parent line's sign, document and date. BaseQuantity is the
                // quantity times the unit's absolute value, for example 3 × 12 = 36. The unit
                // price is taken from UnitaryPriceWithoutTaxes.
                foreach (var component in components)
                {
                    AddArticleValues(reportCompanyDatabase, new cArticleMovement
                    {
                        DocumentDetailID = detail.DocumentDetailID,
                        DocumentDetailCompositionID = component.ID,
                        ArticleType = (eArticleType)component.ArticleType,
                        ArticleCode = component.ArticleCode,
                        ArticleDesignation = component.ArticleDesignation,
                        FamilyCode = component.FamilyCode,
                        FamilyDesignation = component.FamilyDesignation,
                        SubFamilyCode = component.SubFamilyCode,
                        SubFamilyDesignation = component.SubFamilyDesignation,
                        SubSubFamilyCode = component.SubSubFamilyCode,
                        SubSubFamilyDesignation = component.SubSubFamilyDesignation,
                        SubSubSubFamilyCode = component.SubSubSubFamilyCode,
                        SubSubSubFamilyDesignation = component.SubSubSubFamilyDesignation,
                        UnitCode = component.UnitCode,
                        Discount1 = component.DiscountPercentage1,
                        Discount2 = component.DiscountPercentage2,
                        Quantity = component.Quantity,
                        BaseQuantity = component.Quantity * component.UnitAbsoluteValue,
                        Total = convert(component.TotalWithoutTaxes),
                        UnitaryPriceWithoutTaxesAfterDiscounts = convert(component.UnitaryPriceWithoutTaxes),
                        IsComponent = true
                    }, detail.ReportOperationType, entityCode, documentInfo, detail.DocumentDate);
                }
            }

            // Each article's movements keep their order (the line, then its batches and serial
            // numbers); grouped by family the articles follow their family.
            bool orderByDesignation = Convert.ToByte(ddlOrder.SelectedValue) == (byte)ReportTools.eOrderBy.Designation;
            // When rows are not grouped, every family key is 0, so only the article keys order the
            // rows. Rows with equal designations are split by code, and the original index keeps
            // each line ahead of its batch and serial rows.
            List<cArticleMovement> movements = listArticleMovements
                .Select((movement, index) => new { movement, index })
                .OrderBy(m => groupedByFamily ? m.movement.FamilyCode : 0)
                .ThenBy(m => orderByDesignation ? m.movement.ArticleDesignation : m.movement.ArticleCode)
                .ThenBy(m => m.movement.ArticleCode)
                .ThenBy(m => m.index)
                .Select(m => m.movement).ToList();

            // A custom layout is loaded when the custom report list has the value 1.
            ReportMethod.LoadLayout(rpt, PathTools.GetFullReportName(PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, report, Convert.ToByte(ddlCustomReport.SelectedValue) == 1));
            rpt.Document.Printer.PrinterName = "";
            // The report binds the sorted copy, and Restart is called after the layout and data
            // source are set.
            rpt.DataSource = movements;
            rpt.Restart();

            // The family header and footer are shown only when the rows are sorted by family.
            rpt.Sections["ghFamily"].Visible = groupedByFamily;
            rpt.Sections["gfFamily"].Visible = groupedByFamily;

            ResourceTools.SetResource(Resource, rpt);
            ReportMethod.SetReportLabelContent(rpt, "lblHeader", CurrentSession.Company.ComercialDesignation);
            ReportMethod.SetReportLabelContent(rpt, "lblDateTime", DateTime.Now.ToString());
            // The value format follows the report currency's article decimals, and the quantity
            // format follows the configured quantity decimals.
            ReportMethod.SetReportLabelContent(rpt, "lblValueFormat", Global.GetValueStringFormat(reportCurrency.ArticleDecimals));
            ReportMethod.SetReportLabelContent(rpt, "lblQuantityFormat", Global.GetValueStringFormat(generalConfiguration.QuantityNumberOfDecimals));

            // The filter summary is rebuilt from scratch for each run, and ApplyDynamicQuery
            // writes it into the report.
            ReportMethod.ClearDynamicQuery();
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromDate") + " " + txtFromDate.Text + " " + Resource.GetString("ReportToDate") + " " + txtToDate.Text);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromFamilyCode") + " " + familyFromCode + " " + Resource.GetString("ReportToFamily") + " " + familyToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromArticle") + " " + articleFromCode + " " + Resource.GetString("ReportToArticle") + " " + articleToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportDocumentTypes") + ": " + bfReports.GetDropdownListSelectionString(selectedDocumentTypeCodes.Item1));
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromWarehouseCode") + " " + warehouseFromCode + " " + Resource.GetString("ReportToWarehouse") + " " + warehouseToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromSupplier") + " " + entityFromCode + " " + Resource.GetString("ReportToSupplier") + " " + entityToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromTerminal") + " " + terminalFromCode + " " + Resource.GetString("ReportToTerminal") + " " + terminalToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportUserFrom") + " " + userFromCode + " " + Resource.GetString("ReportToUser") + " " + userToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportShippingTypes") + ": " + bfReports.GetDropdownListSelectionString(selectedShippingTypes.Item1));
            // The currency lines are added only when the transaction currencies license option is
            // available.
            if (CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionCurrencies))
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportCurrencies") + ": " + bfReports.GetDropdownListSelectionString(selectedCurrencyCodes.Item1));
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportCurrency") + " : " + ((currencyToUse == ReportTools.eCurrencyToUse.Local) ? Resource.GetString("ReportCurrencyLocal") : reportCurrency.CurrencyCode));
            }
            // The summary notes when the data came from the read-only database.
            if (IsReadOnlyDatabase(reportCompanyDatabase))
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportUsingReadOnlyDatabase"));
            }
            ReportMethod.ApplyDynamicQuery(rpt);

            // The report is generated here, and ProcessReport then prints or exports it.
            rpt.Run(false);
        }


        /// <summary>
        /// One printed row. It is a document line or component movement when IsBatch and
        /// IsSerialNumber are both 0, a batch row when IsBatch is 1, and a serial number row when
        /// IsSerialNumber is 1.
        /// </summary>
        private class cArticleMovement
        {
            public DorneTia.Article Article;
            /// <summary>
            /// These two IDs are set only on the rows runRpt passes in, where AddArticleValues uses
            /// them to find batches and serial numbers. The rows it adds leave them at 0.
            /// </summary>
            public int DocumentDetailCompositionID;
            public int DocumentDetailID;
            public eArticleType ArticleType;

            public string ArticleCode { get; set; }
            public string ArticleDesignation { get; set; }
            public int FamilyCode { get; set; }
            public string FamilyDesignation { get; set; }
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
            /// Quantity and BaseQuantity carry the sign set by AddArticleValues and are zero on
            /// batch and serial rows.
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
            /// IsBatch and IsSerialNumber are ints holding 0 or 1, not bools.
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
