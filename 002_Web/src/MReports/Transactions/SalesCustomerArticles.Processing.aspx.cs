/*
 * Builds a report of which customers bought which articles and outputs it on a background thread.
 * A confirm click checks the dropdown selections and starts ProcessReport, which copies the form's
 * filter values into page fields, runs the report and then prints or exports it while updating a
 * progress box. The two helpers expand composed articles into their leaf components and total the
 * leaf quantities and values per article and customer in listArticleMovements. They read the
 * filter fields set in ProcessReport, so those fields must be filled before any movement is added.
 */
using System;
using System.Data.SqlTypes;
using System.Linq;
using System.Web.UI;
using Web.ReportTools;
using DorneTia;
using Web.WebUserControls;

namespace Web.MReports.Transactions
{
    /// <summary>
    /// Relatório de Clientes que compraram Artigos
    /// </summary>
    public partial class SalesCustomerArticles : WebUIBasePage
    {
        /// <summary>
        /// Recursively walks the children of a composition row and sends each leaf article to
        /// AddArticleValues with the caller's operation sign and customer data. Nested compositions
        /// are walked again, so the depth of recursion follows the depth of nesting.
        /// </summary>
        private void AddArticleValuesFromComponent(DorneTiaDataContext reportCompanyDatabase, cArticleMovement recordComposition, string ReportOperationType, int EntityCode, string EntityName, string EntityTaxPayerID)
        {
            //ir buscar todos os filhos de uma determinada composição até ter todos os outputs pretendidos
            IQueryable<cArticleMovement> querygenListArticlemovements = from vrcm in reportCompanyDatabase.ViewReportDocumentDetailCompositions
                                                                        where vrcm.ParentDocumentDetailCompositionID == recordComposition.ID
                                                                        select new cArticleMovement()
                                                                        {
                                                                            // Child amounts are per unit of the parent, so they
                                                                            // are scaled by the parent's total quantity. For
                                                                            // example, a child Quantity of 2 under a parent
                                                                            // total of 3 gives Quantity 6, and with
                                                                            // UnitAbsoluteValue 0.5 it gives BaseQuantity 3.
                                                                            // Null sub-family codes become 0 and null
                                                                            // designations become "". The base unit falls back
                                                                            // to the line's own unit, then to "".
                                                                            ID = vrcm.ID,
                                                                            ArticleDesignation = vrcm.ArticleDesignation,
                                                                            ArticleCode = vrcm.ArticleCode,
                                                                            ArticleType = (eArticleType)vrcm.ArticleType,
                                                                            FamilyCode = vrcm.FamilyCode,
                                                                            FamilyDesignation = vrcm.FamilyDesignation,
                                                                            SubFamilyCode = vrcm.SubFamilyCode == null ? Convert.ToInt32(0) : vrcm.SubFamilyCode,
                                                                            SubFamilyDesignation = vrcm.SubFamilyDesignation == null ? "" : vrcm.SubFamilyDesignation,
                                                                            SubSubFamilyCode = vrcm.SubSubFamilyCode == null ? Convert.ToInt32(0) : vrcm.SubSubFamilyCode,
                                                                            SubSubFamilyDesignation = vrcm.SubSubFamilyDesignation == null ? "" : vrcm.SubSubFamilyDesignation,
                                                                            BaseUnitCode = (vrcm.BaseUnitCode == null ? (vrcm.UnitCode == null ? "" : vrcm.UnitCode) : vrcm.BaseUnitCode),
                                                                            BaseUnitDesignation = (vrcm.BaseUnitDesignation == null ? (vrcm.UnitDesignation == null ? "" : vrcm.UnitDesignation) : vrcm.BaseUnitDesignation),
                                                                            Quantity = vrcm.Quantity * vrcm.ParentTotalQuantity,
                                                                            BaseQuantity = vrcm.Quantity * vrcm.ParentTotalQuantity * vrcm.UnitAbsoluteValue,
                                                                            Total = vrcm.TotalWithoutTaxes * (decimal)vrcm.ParentTotalQuantity
                                                                        };



            // Each range filter is added only when it differs from its default bounds.
            // Compositions always pass every filter, so their children can still be reached and
            // tested one by one. Article codes are compared as strings with string.Compare, so
            // "10" sorts before "9".
            if (articleFromCode != "" || articleToCode != "ZZZZZZZZZZZZZZZZZZZZZ")
            {
                querygenListArticlemovements = from dsc in querygenListArticlemovements where ((dsc.ArticleType == eArticleType.Composition) || ((string.Compare(dsc.ArticleCode, articleFromCode) >= 0) && (string.Compare(dsc.ArticleCode, articleToCode) <= 0))) select dsc;
            }

            // Family bounds are text fields and are turned into numbers with Convert.ToInt32 so
            // they can be compared with the numeric family code.
            if (familyFromCode != "0" || familyToCode != "999999")
            {
                querygenListArticlemovements = from dsc in querygenListArticlemovements where ((dsc.ArticleType == eArticleType.Composition) || ((dsc.FamilyCode >= Convert.ToInt32(familyFromCode)) && (dsc.FamilyCode <= Convert.ToInt32(familyToCode)))) select dsc;
            }

            if (subFamilyFromCode != "0" || subFamilyToCode != "999999")
            {
                querygenListArticlemovements = from dsc in querygenListArticlemovements where ((dsc.ArticleType == eArticleType.Composition) || ((dsc.SubFamilyCode >= Convert.ToInt32(subFamilyFromCode)) && (dsc.SubFamilyCode <= Convert.ToInt32(subFamilyToCode)))) select dsc;
            }

            if (subSubFamilyFromCode != "0" || subSubFamilyToCode != "999999")
            {
                querygenListArticlemovements = from dsc in querygenListArticlemovements where ((dsc.ArticleType == eArticleType.Composition) || ((dsc.SubSubFamilyCode >= Convert.ToInt32(subSubFamilyFromCode)) && (dsc.SubSubFamilyCode <= Convert.ToInt32(subSubFamilyToCode)))) select dsc;
            }

            // Enumerating the query is what runs it against the database, one query for each
            // composition level.
            foreach (cArticleMovement articleMovement in querygenListArticlemovements)
            {
                if(articleMovement.ArticleType == eArticleType.Composition)
                {
                    AddArticleValuesFromComponent(reportCompanyDatabase, articleMovement, ReportOperationType, EntityCode, EntityName, EntityTaxPayerID);
                }
                else
                {
                    AddArticleValues(articleMovement, ReportOperationType, EntityCode, EntityName, EntityTaxPayerID);
                }
            }
        }

        /// <summary>
        /// Adds one leaf movement into the running totals in listArticleMovements, keeping at most
        /// one entry for each pair of article code and customer code.
        /// </summary>
        private void AddArticleValues(cArticleMovement documentDetailComponent, string ReportOperationType, int EntityCode, string EntityName, string EntityTaxPayerID)
        {
            cArticleMovement existentSales = null;
            bool inserirItem = false;

            // The match uses the article code and the customer code only, so the same article
            // bought by two customers gives two rows, and repeated purchases by one customer add
            // up in a single row.
            var querygenListArticlemovements = from tsba in listArticleMovements where tsba.ArticleCode == documentDetailComponent.ArticleCode && tsba.EntityCode == EntityCode select tsba;

            if (querygenListArticlemovements.Any())
            {
                existentSales = querygenListArticlemovements.First();
            }
            else
            {
                // A new entry copies the descriptive fields and the customer data, and its amounts
                // start at their default values before the sign below is applied.
                inserirItem = true;
                //Item not Found
                existentSales = new cArticleMovement()
                {
                    ArticleCode = documentDetailComponent.ArticleCode,
                    ArticleDesignation = documentDetailComponent.ArticleDesignation,
                    FamilyCode = documentDetailComponent.FamilyCode,
                    FamilyDesignation = documentDetailComponent.FamilyDesignation,
                    SubFamilyCode = documentDetailComponent.SubFamilyCode,
                    SubFamilyDesignation = documentDetailComponent.SubFamilyDesignation,
                    SubSubFamilyCode = documentDetailComponent.SubSubFamilyCode,
                    SubSubFamilyDesignation = documentDetailComponent.SubSubFamilyDesignation,
                    BaseUnitCode = documentDetailComponent.BaseUnitCode,
                    BaseUnitDesignation = documentDetailComponent.BaseUnitDesignation,
                    EntityCode = EntityCode,
                    EntityName = EntityName,
                    EntityTaxPayerID = EntityTaxPayerID,
                };
            }

            // "+" adds and "-" subtracts, so a sale of 5 followed by a return of 2 leaves a
            // Quantity of 3. Any other sign changes no amounts, but a new entry is still added
            // with its starting values.
            if (ReportOperationType == "+")
            {
                existentSales.Quantity += documentDetailComponent.Quantity;
                existentSales.Total += documentDetailComponent.Total;
                existentSales.BaseQuantity += documentDetailComponent.BaseQuantity;
            }
            else if (ReportOperationType == "-")
            {
                existentSales.Quantity -= documentDetailComponent.Quantity;
                existentSales.Total -= documentDetailComponent.Total;
                existentSales.BaseQuantity -= documentDetailComponent.BaseQuantity;
            }

            // The entry is appended only when no match was found. An existing entry was changed in
            // place and must not be added twice.
            if (inserirItem)
            {
                listArticleMovements.Add(existentSales);
            }
        }

        /// <summary>
        /// Responds only to the "Confirm" command. Nothing runs unless the document type, currency
        /// and shipping type selections are all valid.
        /// </summary>
        private void wucButton_OnCommand(string command, string argument)
        {
            if (command == "Confirm")
            {
                if (bfReports.SelectionIsValid(ddlDocumentType, cvDocumentTypes) && bfReports.SelectionIsValid(ddlCurrencies, cvCurrencies) && bfReports.SelectionIsValid(ddlShippingTypes, cvShippingTypes))
                {
                    // Shows the progress box on the client before the work starts, so the
                    // background thread has a box to update.
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "ProgressBox", string.Format(ProgressBox.GetMessageBoxProgressScript(this), command), true);

                    // Keeps the request so the background thread can still add request details to
                    // its error logs.
                    PageRequest = this.Page.Request;
                    Global.CallMethodInANewThread(new System.Threading.ThreadStart(ProcessReport));
                }
            }
        }

        /// <summary>
        /// Runs on the background thread. It moves the progress box from step 0 to step 2 of 2 and
        /// ends in one of three states: an error, plain close, or running a script that opens the
        /// exported report.
        /// </summary>
        private void ProcessReport()
        {
            string scriptToExecute = "";

            ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, 2, 0, Resource.GetString("ReportProgressBoxPreparing"));

            // An empty start date means the earliest SQL date.
            fromDate = WebUIBaseDefinitions.ConvertToDateTime(txtFromDate.Text, SqlDateTime.MinValue.Value).Value;
            // The end date is moved one day forward so that it works as an exclusive limit
            // covering the whole last chosen day. The default is the SQL maximum minus one day, so
            // adding that day stays in range.
            toDate = WebUIBaseDefinitions.ConvertToDateTime(txtToDate.Text, SqlDateTime.MaxValue.Value.AddDays(-1)).Value.AddDays(1);

            // These fields are read later by the query and totalling methods, so they must be
            // copied from the form before runRpt is called.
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
            currencyToUse = (eCurrencyToUse)Convert.ToByte(ddlCurrencyToUse.SelectedValue);
            currencyCode = txtCurrencyCode.Text;
            articlesShow = (eArticlesShow)Convert.ToByte(ddlArticlesShow.SelectedValue);
            articlesOfTypeMenu = (eArticlesOfTypeMenu)Convert.ToByte(ddlArticlesOfTypeMenu.SelectedValue);
            groupedByUnit = cbGroupedByUnit.Checked;

            // Counts report runs on this page so that each export opens in a window with its own
            // name. The code expects the counter to be in ViewState as an int already.
            this.ViewState["salesCustomerArticlesWindowID"] = (int)this.ViewState["salesCustomerArticlesWindowID"] + 1;

            // The database is chosen by the last day included in the report, which is the
            // exclusive end date minus one.
            DorneTiaDataContext reportCompanyDatabase = GetReadOnlyDatabase(toDate.AddDays(-1));

            Exception exception = null;

            // Any failure in building the report is stored instead of thrown, so that it can be
            // logged and shown in the progress box below.
            try
            {
                runRpt(reportCompanyDatabase);
            }
            catch (Exception ex)
            {
                exception = ex;
            }

            ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, 2, 1, Resource.GetString("ReportProgressBoxPrinting"));

            if (exception == null)
            {
                System.Exception exception2 = null;

                // Printing sends the report to the terminal's report printer. Any other
                // destination exports a file in the chosen format.
                if (Convert.ToByte(ddlSendTo.SelectedValue) == (byte)eReportSendTo.Printer)
                {
                    exception2 = ReportMethod.printRpt(rpt, CurrentSession.TerminalConfiguration.PrinterReports);
                }
                else
                {
                    exception2 = ReportMethod.exportRpt(CurrentSession.Company, CurrentSession.TerminalConfiguration, CurrentSession.Path, (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue),
                    (eDocumentFormat)Convert.ToByte(ddlDocType.SelectedValue), CurrentSession.TerminalConfiguration.DefaultZoomReports, rpt, report, CurrentSession.TerminalConfiguration.Code, (int)this.ViewState["salesCustomerArticlesWindowID"]);

                    // A window-opening script is made only after a successful export. A printed
                    // report leaves the script empty.
                    if (exception2 == null)
                    {
                        scriptToExecute = cWindow.CleanOpenWindowScript(ReportMethod.GetOpenReportWindowScript(this, "ViewReport" + report + this.ViewState["salesCustomerArticlesWindowID"], "|SalesCustomerArticlesReport", ReportMethod.FullHTTPExportFilename, false));
                    }
                }

                // The report object is released before the export result is checked, so it is
                // freed on both success and failure.
                rpt.Dispose();
                rpt = null;
                ReportMethod = null;

                // An output failure is logged, and the error text shows whether printing or
                // running failed. The method then returns without closing the box normally.
                if (exception2 != null)
                {
                    LogTools.Add(LogTools.eType.FatalError, exception2.Message, Global.GetFormatedException(exception2, PageRequest));
                    ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Error, -1, -1, (Convert.ToByte(ddlSendTo.SelectedValue) == (byte)eReportSendTo.Printer ? Resource.GetString("ReportErrorPrinting") : Resource.GetString("ReportErrorRunning")), false, false);
                    return;
                }
            }
            else
            {
                LogTools.Add(LogTools.eType.FatalError, exception.Message, Global.GetFormatedException(exception, PageRequest));
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Error, -1, -1, Resource.GetString("ReportErrorRunning"), false, false);
                return;
            }

            // When a script was made, the box runs it to open the exported report and then closes.
            // Otherwise it just closes.
            if (!String.IsNullOrEmpty(scriptToExecute))
            {
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.ExecuteScriptAndClose, 2, 2, "", false, false, scriptToExecute);
            }
            else
            {
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Close, 2, 2);
            }
        }

    }
}
