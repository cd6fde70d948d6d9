/*
 * Builds and delivers the sales article movements report for this page. A "Confirm" command with
 * valid document type, currency and shipping type selections shows a progress box and starts
 * ProcessReport on a new thread. ProcessReport copies the filters from the page controls into page
 * fields and opens a read-only database chosen by the end date. It then runs the report and either
 * prints it or exports it, ending the progress box with a script that opens the export.
 * AddArticleValues turns one document detail into a signed movement row, plus optional batch and
 * serial-number rows, all appended to listArticleMovements.
 */
using System;
using System.Data;
using System.Data.SqlTypes;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;

using DorneTia;
using Web.WebUserControls;

namespace Web.MReports.Transactions
{
    public partial class SalesArticleMovements : WebUIBasePage
    {
        /// <summary>
        /// Appends one movement row for the given detail to listArticleMovements, then optional
        /// batch rows and serial-number rows. ReportOperationType sets the sign of the amounts, and
        /// documentDetailID keys the tax and remarks lookups. Batch and serial rows depend on both
        /// the page check boxes and the license option.
        /// </summary>
        private void AddArticleValues(DorneTia.DorneTiaDataContext reportCompanyDatabase,
            cArticleMovement documentDetailComponent, string ReportOperationType, int EntityCode, string FormattedDocumentInfo,
            DateTime DocumentDate, int documentDetailID, bool hasDocumentDetailRemarksDataField)
        {
            // The main row copies the descriptive fields from the detail and fills the batch and
            // serial fields with zeros and empty strings, which marks it as the plain movement
            // row. Its date text joins the short date with a 24-hour time.
            var article = new cArticleMovement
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
                UnitCode = documentDetailComponent.UnitCode,
                Discount1 = documentDetailComponent.Discount1,
                Discount2 = documentDetailComponent.Discount2,
                EntityCode = EntityCode,
                Document = FormattedDocumentInfo,
                DocumentDate = DocumentDate.ToShortDateString() + " " + DocumentDate.ToString("HH:mm:ss"),
                IsBatch = 0,
                ArticleBatchDesignation = "",
                DocumentDetailBatchQuantity = 0,
                DocumentDetailBatchQuantityX = 0,
                DocumentDetailBatchQuantityY = 0,
                DocumentDetailBatchQuantityZ = 0,
                IsComponent = documentDetailComponent.IsComponent,
                ArticleSerialNumberID = 0,
                IsSerialNumber = 0,
                ArticleSerialNumber = "",
                IsDeleted = documentDetailComponent.IsDeleted,
                RequestCancelReasonDescription = documentDetailComponent.RequestCancelReasonDescription,
                DeletedByUserLogin = documentDetailComponent.DeletedByUserLogin,
                DeletedDocumentDate = documentDetailComponent.DeletedDocumentDate,
                DeletedDocumentDateTime = documentDetailComponent.DeletedDocumentDateTime,
            };

            // Only "+" and "-" change the amounts; any other value leaves them as the new row
            // holds them. If the new row's amounts start at zero, a detail with Quantity 3 and
            // Total 30 gives 3 and 30 under "+", and -3 and -30 under "-".
            if (ReportOperationType == "+")
            {
                // All four amounts get the same sign, so a "-" document also negates the unit
                // price after discounts.
                article.Quantity += documentDetailComponent.Quantity;
                article.Total += documentDetailComponent.Total;
                article.UnitaryPriceWithoutTaxesAfterDiscounts += documentDetailComponent.UnitaryPriceWithoutTaxesAfterDiscounts;
                article.BaseQuantity += documentDetailComponent.BaseQuantity;
            }
            else if (ReportOperationType == "-")
            {
                // Subtracting from the new row stores the detail's values negated, so returns and
                // other "-" documents offset sales when rows are summed.
                article.Quantity -= documentDetailComponent.Quantity;
                article.Total -= documentDetailComponent.Total;
                article.UnitaryPriceWithoutTaxesAfterDiscounts -= documentDetailComponent.UnitaryPriceWithoutTaxesAfterDiscounts;
                article.BaseQuantity -= documentDetailComponent.BaseQuantity;
            }




            //Local variables
            const byte ByteQuantityPlaces1 = 1;

            //Get the percentage Tax/Fee for the respective DocumentDetail
            var vAux = reportCompanyDatabase.DocumentDetailTotalTaxesFees
                .Join(reportCompanyDatabase.TaxFees, ddttf => ddttf.TaxFeeID, tf => tf.ID, (ddttf, tf) => new { ddttf, tf })
                .Where(tf => tf.ddttf.DocumentDetailID == documentDetailID && tf.ddttf.Type == eTaxFeeType.Percentage.AsByte())
                .Select(tf => new { TaxFeeCode = tf.tf.Code, TaxFeeRatePercentage = tf.ddttf.Percentage }).FirstOrDefault();
            // With no percentage-type tax or fee on this detail, TaxFeeCode and
            // TaxFeeRatePercentage keep the row's own values. Only the first joined match is used.
            if (vAux != null)
            {
                article.TaxFeeCode = vAux.TaxFeeCode;
                article.TaxFeeRatePercentage = vAux.TaxFeeRatePercentage;
            }



            // The main row is added before any batch or serial rows, so each detail's extra rows
            // follow it in the list.
            listArticleMovements.Add(article);










            //Series/Batches (or not Series/Batches) in separate rows
            if (cbShowBatches.Checked &&
                CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ArticlesSerialNumbersAndBatches))
            {
                // Holds the designation of the ArticleBatch matched for the current batch. It
                // starts empty.
                string ArticleBatchDesignation = "";

                // ByteQuantityPlaces1.ToString() is "1", so composition batches are read only for
                // component details when the articles-show dropdown value is "1". Every other case
                // reads batches by DocumentDetailID.
                if (documentDetailComponent.IsComponent && ddlArticlesShow.SelectedValue == ByteQuantityPlaces1.ToString())
                {
                    // Composition batches are matched by DocumentDetailCompositionID rather than
                    // by DocumentDetailID.
                    foreach (DocumentDetailCompositionBatch batch in
                        reportCompanyDatabase.DocumentDetailCompositionBatches.Where(ddcb => ddcb.DocumentDetailCompositionID == documentDetailComponent.DocumentDetailCompositionID))
                    {
                        //Get more info of the ArticleBatch (batch)
                        IQueryable<ArticleBatch> articleBatchQuery = reportCompanyDatabase.ArticleBatches.Where(ab => ab.ID == batch.ArticleBatchID);
                        // Any() and First() each send a query. The designation is read only when
                        // an ArticleBatch with that ID exists.
                        if (articleBatchQuery.Any())
                        {
                            ArticleBatchDesignation = articleBatchQuery.First().Designation;
                        }


                        // Batch rows set Quantity, Total, unit price and BaseQuantity to zero, so
                        // the detail's amounts appear only once, on the main row. The batch's own
                        // quantity and its X, Y and Z quantities go in the
                        // DocumentDetailBatchQuantity fields, and IsBatch = 1 marks the row.
                        article = new cArticleMovement
                        {
                            ArticleCode = documentDetailComponent.ArticleCode,
                            ArticleDesignation = documentDetailComponent.ArticleDesignation,
                            FamilyCode = documentDetailComponent.FamilyCode,
                            FamilyDesignation = documentDetailComponent.FamilyDesignation,
                            SubFamilyCode = documentDetailComponent.SubFamilyCode,
                            SubFamilyDesignation = documentDetailComponent.SubFamilyDesignation,
                            SubSubFamilyCode = documentDetailComponent.SubSubFamilyCode,
                            SubSubFamilyDesignation = documentDetailComponent.SubSubFamilyDesignation,
                            UnitCode = documentDetailComponent.UnitCode,
                            Discount1 = documentDetailComponent.Discount1,
                            Discount2 = documentDetailComponent.Discount2,
                            EntityCode = EntityCode,
                            Document = FormattedDocumentInfo,
                            DocumentDate = DocumentDate.ToShortDateString() + " " + DocumentDate.ToString("HH:mm:ss"),
                            IsBatch = 1,
                            ArticleBatchDesignation = ArticleBatchDesignation,
                            DocumentDetailBatchQuantity = batch.Quantity,
                            DocumentDetailBatchQuantityX = batch.QuantityX,
                            DocumentDetailBatchQuantityY = batch.QuantityY,
                            DocumentDetailBatchQuantityZ = batch.QuantityZ,
                            IsComponent = true,
                            Quantity = 0,
                            Total = 0,
                            UnitaryPriceWithoutTaxesAfterDiscounts = 0,
                            BaseQuantity = 0,
                            ArticleSerialNumberID = 0,
                            IsSerialNumber = 0,
                            ArticleSerialNumber = "",
                        };

                        // One row is added per batch found. With no batches, nothing beyond the
                        // main row is added.
                        listArticleMovements.Add(article);
                    }
                }
                else
                {
                    // Non-component details, and components when the dropdown is not "1", take
                    // their batches from DocumentDetailBatches.
                    foreach (DocumentDetailBatch batch in reportCompanyDatabase.DocumentDetailBatches.Where(ddb => ddb.DocumentDetailID == documentDetailComponent.DocumentDetailID))
                    {
                        //Get more info of the ArticleBatch (batch)
                        IQueryable<ArticleBatch> articleBatchQuery = reportCompanyDatabase.ArticleBatches.Where(ab => ab.ID == batch.ArticleBatchID);
                        // Same lookup as in the composition branch: the designation is read only
                        // when the ArticleBatch exists.
                        if (articleBatchQuery.Any())
                        {
                            ArticleBatchDesignation = articleBatchQuery.First().Designation;
                        }


                        // Same zero-amount batch row as above, but with IsComponent false and a
                        // date-only DocumentDate.
                        article = new cArticleMovement
                        {
                            ArticleCode = documentDetailComponent.ArticleCode,
                            ArticleDesignation = documentDetailComponent.ArticleDesignation,
                            FamilyCode = documentDetailComponent.FamilyCode,
                            FamilyDesignation = documentDetailComponent.FamilyDesignation,
                            SubFamilyCode = documentDetailComponent.SubFamilyCode,
                            SubFamilyDesignation = documentDetailComponent.SubFamilyDesignation,
                            SubSubFamilyCode = documentDetailComponent.SubSubFamilyCode,
                            SubSubFamilyDesignation = documentDetailComponent.SubSubFamilyDesignation,
                            UnitCode = documentDetailComponent.UnitCode,
                            Discount1 = documentDetailComponent.Discount1,
                            Discount2 = documentDetailComponent.Discount2,
                            EntityCode = EntityCode,
                            Document = FormattedDocumentInfo,
                            DocumentDate = DocumentDate.ToShortDateString(),
                            IsBatch = 1,
                            IsComponent = false,
                            ArticleBatchDesignation = ArticleBatchDesignation,
                            DocumentDetailBatchQuantity = batch.Quantity,
                            DocumentDetailBatchQuantityX = batch.QuantityX,
                            DocumentDetailBatchQuantityY = batch.QuantityY,
                            DocumentDetailBatchQuantityZ = batch.QuantityZ,
                            Quantity = 0,
                            Total = 0,
                            UnitaryPriceWithoutTaxesAfterDiscounts = 0,
                            BaseQuantity = 0,
                            ArticleSerialNumberID = 0,
                            IsSerialNumber = 0,
                            ArticleSerialNumber = "",
                        };

                        // Each DocumentDetailBatch adds one row after the main row.
                        listArticleMovements.Add(article);
                    }
                }
            }




            //Series/Batches (or not Series/Batches) in separate rows
            if (cbShowSerialNumbers.Checked &&
                CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ArticlesSerialNumbersAndBatches))
            {
                // The same component-and-dropdown test as for batches picks composition serial
                // numbers over detail serial numbers.
                if (documentDetailComponent.IsComponent && ddlArticlesShow.SelectedValue == ByteQuantityPlaces1.ToString())
                {
                    // Composition serial numbers are matched by DocumentDetailCompositionID.
                    foreach (DocumentDetailCompositionSerialNumber articleSerialNumber in
                        reportCompanyDatabase.DocumentDetailCompositionSerialNumbers.Where(asn => asn.DocumentDetailCompositionID == documentDetailComponent.DocumentDetailCompositionID))
                    {
                        // Serial rows carry zero amounts and empty batch fields. They are marked
                        // by IsSerialNumber = 1 and carry the serial number's ID and text.
                        article = new cArticleMovement
                        {
                            ArticleCode = documentDetailComponent.ArticleCode,
                            ArticleDesignation = documentDetailComponent.ArticleDesignation,
                            FamilyCode = documentDetailComponent.FamilyCode,
                            FamilyDesignation = documentDetailComponent.FamilyDesignation,
                            SubFamilyCode = documentDetailComponent.SubFamilyCode,
                            SubFamilyDesignation = documentDetailComponent.SubFamilyDesignation,
                            SubSubFamilyCode = documentDetailComponent.SubSubFamilyCode,
                            SubSubFamilyDesignation = documentDetailComponent.SubSubFamilyDesignation,
                            UnitCode = documentDetailComponent.UnitCode,
                            Discount1 = documentDetailComponent.Discount1,
                            Discount2 = documentDetailComponent.Discount2,
                            EntityCode = EntityCode,
                            Document = FormattedDocumentInfo,
                            DocumentDate = DocumentDate.ToShortDateString(),
                            IsBatch = 0,
                            ArticleBatchDesignation = "",
                            DocumentDetailBatchQuantity = 0,
                            DocumentDetailBatchQuantityX = 0,
                            DocumentDetailBatchQuantityY = 0,
                            DocumentDetailBatchQuantityZ = 0,
                            IsComponent = true,
                            Quantity = 0,
                            Total = 0,
                            UnitaryPriceWithoutTaxesAfterDiscounts = 0,
                            BaseQuantity = 0,
                            ArticleSerialNumberID = articleSerialNumber.ID,
                            IsSerialNumber = 1,
                            ArticleSerialNumber = articleSerialNumber.SerialNumber,
                        };

                        // One row is added per serial number. These come after any batch rows for
                        // the same detail.
                        listArticleMovements.Add(article);
                    }
                }
                else
                {
                    // Non-component serial numbers are matched by DocumentDetailID.
                    foreach (DocumentDetailSerialNumber articleSerialNumber in
                        reportCompanyDatabase.DocumentDetailSerialNumbers.Where(asn => asn.DocumentDetailID == documentDetailComponent.DocumentDetailID))
                    {
                        // Same zero-amount serial row as above, with IsComponent false.
                        article = new cArticleMovement
                        {
                            ArticleCode = documentDetailComponent.ArticleCode,
                            ArticleDesignation = documentDetailComponent.ArticleDesignation,
                            FamilyCode = documentDetailComponent.FamilyCode,
                            FamilyDesignation = documentDetailComponent.FamilyDesignation,
                            SubFamilyCode = documentDetailComponent.SubFamilyCode,
                            SubFamilyDesignation = documentDetailComponent.SubFamilyDesignation,
                            SubSubFamilyCode = documentDetailComponent.SubSubFamilyCode,
                            SubSubFamilyDesignation = documentDetailComponent.SubSubFamilyDesignation,
                            UnitCode = documentDetailComponent.UnitCode,
                            Discount1 = documentDetailComponent.Discount1,
                            Discount2 = documentDetailComponent.Discount2,
                            EntityCode = EntityCode,
                            Document = FormattedDocumentInfo,
                            DocumentDate = DocumentDate.ToShortDateString(),
                            IsBatch = 0,
                            ArticleBatchDesignation = "",
                            DocumentDetailBatchQuantity = 0,
                            DocumentDetailBatchQuantityX = 0,
                            DocumentDetailBatchQuantityY = 0,
                            DocumentDetailBatchQuantityZ = 0,
                            IsComponent = false,
                            Quantity = 0,
                            Total = 0,
                            UnitaryPriceWithoutTaxesAfterDiscounts = 0,
                            BaseQuantity = 0,
                            ArticleSerialNumberID = articleSerialNumber.ID,
                            IsSerialNumber = 1,
                            ArticleSerialNumber = articleSerialNumber.SerialNumber,
                        };

                        // Each DocumentDetailSerialNumber adds one row.
                        listArticleMovements.Add(article);
                    }
                }
            }




            // The documentDetailID > 0 guard skips the remarks lookup for details without a
            // positive ID.
            if (hasDocumentDetailRemarksDataField && (documentDetailID > 0))
            {
                // This reads from reportCompanyDatabase, the same database the detail came from.
                DocumentDetail documentDetail = reportCompanyDatabase.DocumentDetails.Single(dd => dd.ID == documentDetailID);
                // Single throws unless exactly one DocumentDetail has this ID, so a missing detail
                // ends the run with an exception.
                article.Remarks = documentDetail.Remarks;
            }
        }

        /// <summary>
        /// Handles the page's button command. Only "Confirm" with three valid selections starts a
        /// report; every other command does nothing here.
        /// </summary>
        private void wucButton_OnCommand(string command, string argument)
        {
            // The checks short-circuit, so when the document type check fails, the currency and
            // shipping type checks are not evaluated.
            if (command == "Confirm" &&
                bfReports.SelectionIsValid(ddlDocumentType, cvDocumentTypes) &&
                bfReports.SelectionIsValid(ddlCurrencies, cvCurrencies) && bfReports.SelectionIsValid(ddlShippingTypes, cvShippingTypes))
            {
                //Register JS script
                ScriptManager.RegisterStartupScript(this, this.GetType(), "ProgressBox", string.Format(ProgressBox.GetMessageBoxProgressScript(this, ""), command), true);

                // The request is stored before the thread starts because ProcessReport passes
                // PageRequest to Global.GetFormatedException when it logs a failure.
                this.PageRequest = Page.Request;
                //Call the Report Method in the background, so that we are able to keep track of the progress
                //A new ProcessReport() method is necessary due to threading rules
                Global.CallMethodInANewThread(new System.Threading.ThreadStart(ProcessReport));
            }
        }

        /// <summary>
        /// Runs on the background thread. It reports progress in two steps (0, 1, then 2 of 2) and
        /// ends in an Error, Close or ExecuteScriptAndClose state. Failures are logged and shown in
        /// the progress box, not thrown.
        /// </summary>
        private void ProcessReport()
        {
            // Stays empty unless an export succeeds. That choice decides between the Close and
            // ExecuteScriptAndClose states at the end.
            string scriptContent = "";

            // The report name is updated before progress starts, so the export below uses the
            // current name.
            UpdateReportName();

            //Initialize ProgressBox to preparing...
            ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, 2, 0, Resource.GetString("ReportProgressBoxPreparing"), false, true);

            //(String -> DateTime) conversions
            fromDate = WebUIBaseDefinitions.ConvertToDateTime(txtFromDate.Text, SqlDateTime.MinValue.Value).Value;
            // Adding one day makes toDate the midnight after the chosen day, an exclusive upper
            // bound that covers the whole day. A chosen day D becomes the start of D+1. The
            // fallback is the SqlDateTime maximum minus a day, because adding a day to that
            // maximum would exceed the DateTime range and throw.
            toDate = WebUIBaseDefinitions.ConvertToDateTime(txtToDate.Text, SqlDateTime.MaxValue.Value.AddDays(-1)).Value.AddDays(1);

            //Codes
            familyFromCode = txtFromFamilyCode.Text;
            // The From/To code pairs are copied exactly as typed, with no trimming and no check
            // that From does not exceed To.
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

            //Arguments
            currencyToUse = (ReportTools.eCurrencyToUse)Convert.ToByte(ddlCurrencyToUse.SelectedValue);
            // The currency code text is copied as typed alongside the currency mode.
            currencyCode = txtCurrencyCode.Text;
            // Convert.ToByte needs each dropdown value to be a numeric string in byte range before
            // the cast to the enum.
            articlesShow = (ReportTools.eArticlesShow)Convert.ToByte(ddlArticlesShow.SelectedValue);
            articlesOfTypeMenu = (ReportTools.eArticlesOfTypeMenu)Convert.ToByte(ddlArticlesOfTypeMenu.SelectedValue);
            // Reads the grouping check box with the other filters.
            groupedByFamily = cbGroupedByFamily.Checked;

            // Each run increments this counter, which becomes part of the export call and the
            // report window name, so successive runs open separate windows. ViewState must already
            // hold an int under this key, or the unboxing cast fails.
            ViewState["salesArticleMovementsWindowID"] = (int)ViewState["salesArticleMovementsWindowID"] + 1;

            //Get a read only database from the selected toDate
            //This might be different from the one that was previously selected due to different archive years between them
            //toDate.AddDays(-1) => To get the exact date currently selected
            DorneTia.DorneTiaDataContext reportCompanyDatabase = GetReadOnlyDatabase(toDate.AddDays(-1));

            // Any exception from the report run is kept here and reported through the progress
            // box, because nothing on the background thread would otherwise handle it.
            Exception exception = null;
            // Only the report run itself is inside the try. Errors in the filter reading above are
            // not caught here.
            try
            {
                // runRpt fills rpt, which the print or export step below uses.
                runRpt(reportCompanyDatabase);
            }
            catch (Exception ex)
            {
                // Catching every exception lets the code below log it and put the progress box in
                // the Error state.
                exception = ex;
            } //try

            // The progress box advances to step 1 even when the run failed. An error then replaces
            // this state.
            ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, 2, 1, Resource.GetString("ReportProgressBoxPrinting"), false, true);
            // Printing and exporting happen only after a successful run.
            if (exception == null)
            {
                //We need to print inside the thread, because otherwise the report will create an empty page in the end
                Exception printException = null;
                // The send-to dropdown value is compared as a byte against the Printer value.
                // Every other value is handled as an export target.
                if (Convert.ToByte(ddlSendTo.SelectedValue) == (int)eReportSendTo.Printer)
                {
                    // Printing needs no follow-up script, so scriptContent stays empty and the box
                    // simply closes.
                    printException = ReportMethod.printRpt(rpt, CurrentSession.TerminalConfiguration.PrinterReports);
                }
                else
                {
                    // The export uses the company, terminal settings, format, zoom and window
                    // counter. It returns an exception instead of throwing.
                    printException = ReportMethod.exportRpt(CurrentSession.Company, CurrentSession.TerminalConfiguration, CurrentSession.Path,
                        (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue), (ReportTools.eDocumentFormat)Convert.ToByte(ddlDocType.SelectedValue),
                        CurrentSession.TerminalConfiguration.DefaultZoomReports, rpt, report, CurrentSession.TerminalConfiguration.Code,
                        (int)ViewState["salesArticleMovementsWindowID"]);
                    // The open-window script is built only after a successful export.
                    if (printException == null)
                    {
                        // The window name joins "ViewReport", the report and the window counter,
                        // which keeps each run's window distinct.
                        scriptContent = cWindow.CleanOpenWindowScript(ReportMethod.GetOpenReportWindowScript(this, "ViewReport" + report + ViewState["salesArticleMovementsWindowID"],
                            "|SalesArticleMovementsReport", ReportMethod.FullHTTPExportFilename));
                    }
                }
                // The report is disposed and both references cleared before the print or export
                // result is checked, so this happens on success and on print failure alike.
                rpt.Dispose();
                rpt = null;
                ReportMethod = null;

                // A print or export failure is logged and shown, and the method returns before the
                // final close step.
                if (printException != null)
                {
                    // PageRequest, saved before the thread started, gives the logged exception its
                    // request details.
                    LogTools.Add(LogTools.eType.FatalError, printException.Message, Global.GetFormatedException(printException, PageRequest));
                    // The error text depends on the target: a printer error for the printer, and a
                    // running error for exports.
                    ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Error, -1, -1, (Convert.ToByte(ddlSendTo.SelectedValue) == (int)eReportSendTo.Printer)
                        ? Resource.GetString("ReportErrorPrinting") : Resource.GetString("ReportErrorRunning"), false, false);
                    // Returning here leaves the box in the Error state instead of closing it.
                    return;
                }
            }
            else
            {
                // A run failure is logged with the request saved before the thread started.
                LogTools.Add(LogTools.eType.FatalError, exception.Message, Global.GetFormatedException(exception, PageRequest));
                // The -1 step values go with the Error state, as in the print failure path.
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Error, -1, -1, Resource.GetString("ReportErrorRunning"), false, false);
                // Returning skips printing and the final close.
                return;
            }

            // A non-empty script means an export succeeded, so the box runs the script to open the
            // report and then closes.
            if (!string.IsNullOrEmpty(scriptContent))
            {
                // Reaches step 2 of 2 and passes the window script to the progress box.
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.ExecuteScriptAndClose, 2, 2, "", false, false, scriptContent);
            }
            else
            {
                // Printing or an export without a script ends with a plain close.
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Close, 2, 2, "", false, false, "");
            }
        }

        /// <summary>
        /// Typing a From family code copies it into the To box, so the default range is that single
        /// family. The user can then widen it.
        /// </summary>
        protected void txtFromFamilyCode_TextChanged(object sender, EventArgs e)
        {
            // The copy happens before ChangedFamilyFilter, so that method sees both boxes already
            // equal.
            txtToFamilyCode.Text = txtFromFamilyCode.Text;
            // Re-applies the family filter after the change.
            ChangedFamilyFilter();
            // Focus moves to the To box so the copied value can be edited at once.
            txtToFamilyCode.Focus();
        }
        /// <summary>
        /// Re-applies the family filter when the To family code changes.
        /// </summary>
        protected void txtToFamilyCode_TextChanged(object sender, EventArgs e)
        {
            // Runs on every change of the To box, whatever its value.
            ChangedFamilyFilter();
            // Focus is set only when the From sub-family box is enabled.
            if (txtFromSubFamilyCode.Enabled)
            {
                // Keeps focus on the To family box.
                txtToFamilyCode.Focus();
            }
        }
    }
}
