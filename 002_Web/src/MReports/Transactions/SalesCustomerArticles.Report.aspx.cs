/*
 * Builds a sales report by customer and article from closed, non-deleted customer sales document
 * lines in a date range. Blank filter bounds are filled with defaults, the lines are narrowed by
 * the page's range and list selections, and line totals are converted to the report currency. Each
 * surviving line goes to AddArticleValues, or in composition mode is broken into its composition
 * lines, and these calls fill listArticleMovements. That list is then sorted by the grouping and
 * order options and bound to the report layout. Header labels and a filter summary are set before
 * the report runs.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Web.BusinessFunctions;

using DorneTia;

namespace Web.MReports.Transactions
{
    public partial class SalesCustomerArticles : WebUIBasePage
    {
        /// <summary>
        /// Runs the whole report against the given company database. It overwrites the filter code
        /// fields with defaults where they are blank, so later runs on the same page instance see
        /// those defaults. It relies on listArticleMovements being filled only through
        /// AddArticleValues and AddArticleValuesFromComponent during the loop below.
        /// </summary>
        private void runRpt(DorneTia.DorneTiaDataContext reportCompanyDatabase)
        {
            wucMessagePanel1.ClearMessage();

            // Blank bounds become default values that cover the full range. Each filter further
            // down compares against these exact literals to decide whether to filter at all, so
            // changing a default here means changing the matching check below.
            if (string.IsNullOrEmpty(familyFromCode))
            {
                familyFromCode = "0";
            }

            if (string.IsNullOrEmpty(familyToCode))
            {
                familyToCode = "999999";
            }

            if (string.IsNullOrEmpty(subFamilyFromCode))
            {
                subFamilyFromCode = "0";
            }

            if (string.IsNullOrEmpty(subFamilyToCode))
            {
                subFamilyToCode = "999999";
            }

            if (string.IsNullOrEmpty(subSubFamilyFromCode))
            {
                subSubFamilyFromCode = "0";
            }

            if (string.IsNullOrEmpty(subSubFamilyToCode))
            {
                subSubFamilyToCode = "999999";
            }

            // Only the upper article bound gets a default. articleFromCode, userFromCode and
            // salesPersonFromCode stay as they are, and their checks below test against ""
            // instead.
            if (string.IsNullOrEmpty(articleToCode))
            {
                articleToCode = "ZZZZZZZZZZZZZZZZZZZZZ";
            }

            if (string.IsNullOrEmpty(warehouseFromCode))
            {
                warehouseFromCode = "0";
            }

            if (string.IsNullOrEmpty(warehouseToCode))
            {
                warehouseToCode = "9999";
            }

            if (string.IsNullOrEmpty(customerFromCode))
            {
                customerFromCode = "0";
            }

            if (string.IsNullOrEmpty(customerToCode))
            {
                customerToCode = "9999999";
            }

            if (string.IsNullOrEmpty(terminalFromCode))
            {
                terminalFromCode = "0";
            }

            if (string.IsNullOrEmpty(terminalToCode))
            {
                terminalToCode = "9999";
            }

            if (string.IsNullOrEmpty(userToCode))
            {
                userToCode = "ZZZZZZZZZZ";
            }

            if (string.IsNullOrEmpty(salesPersonToCode))
            {
                salesPersonToCode = "ZZZ";
            }

            // Both helpers are used inside the query projection and again in the composition loop,
            // always against the same database.
            var bfCalculation = new BFCalculation(reportCompanyDatabase, generalConfiguration);
            var bfCurrency = new BFCurrency(reportCompanyDatabase);
            // The local currency is resolved whatever the report currency is, because the value
            // format label below takes its decimals from it.
            Currency localCurrency = bfCurrency.GetCurrencyInfo(generalConfiguration.LocalCurrencyID);
            Currency reportCurrency;
            // currencyToUse 0 means report in local currency. Any other value looks up the
            // currency by the code typed in txtCurrencyCode.
            if (currencyToUse == 0)
            {
                reportCurrency = localCurrency;
            }
            else
            {
                reportCurrency = bfCurrency.GetCurrencyFromCode(txtCurrencyCode.Text);
            }

            // Base query: lines with DocumentDate from fromDate inclusive up to toDate exclusive,
            // transaction type 0, customer entities, closed and not deleted. The projection turns
            // null codes into 0 or "" so the integer range checks and the Contains checks below do
            // not meet nulls. BaseQuantity is Quantity times UnitAbsoluteValue, so 3 units with an
            // absolute value of 12 give 36. TotalWithoutTaxes is converted from the document
            // currency to the report currency using the triangulation price for both rates.
            // Distinct keeps DocumentDetailID in each row, so rows stay one per detail line.
            var queryResults = (from vrdd in reportCompanyDatabase.ViewReportDocumentDetails
                                where vrdd.DocumentDate >= fromDate
                                   && vrdd.DocumentDate < toDate
                                   && vrdd.TransactionType == 0
                                   && vrdd.EntityType == (int)eEntityType.Customer
                                   && vrdd.IsDeleted == false
                                   && vrdd.IsClosed == true
                                select new { vrdd, documentCurrency = bfCurrency.GetCurrencyInfo(vrdd.DocumentCurrencyID) }).Select(ds => new
                                {
                                    DocumentID = ds.vrdd.DocumentHeaderID,
                                    DocumentCode = ds.vrdd.DocumentTypeCode,
                                    DocumentDate = ds.vrdd.DocumentDate.Date,
                                    UserCode = ds.vrdd.UserLogin,
                                    ds.vrdd.IsClosed,
                                    ds.vrdd.IsDeleted,
                                    ds.vrdd.WarehouseSourceCode,
                                    ds.vrdd.TerminalCode,
                                    CustomerCode = ds.vrdd.EntityCode == null ? 0 : (int)ds.vrdd.EntityCode,
                                    CustomerName = ds.vrdd.EntityName == null ? "" : ds.vrdd.EntityName,
                                    CustomerTaxPayerID = ds.vrdd.EntityTaxPayerID == null ? "" : ds.vrdd.EntityTaxPayerID,
                                    DocumentTransactionType = ds.vrdd.TransactionType,
                                    ds.vrdd.EntityType,
                                    ds.vrdd.ReportOperationType,
                                    DocumentIsTare = ds.vrdd.IsTare,
                                    ds.vrdd.CurrencyCode,
                                    ds.vrdd.DocumentCurrencyID,
                                    ShippingTypeCode = ds.vrdd.ShippingTypeCode == null ? "" : ds.vrdd.ShippingTypeCode,
                                    ds.vrdd.ArticleID,
                                    ds.vrdd.ArticleCode,
                                    ds.vrdd.ArticleDesignation,
                                    ArticleType = (eArticleType)ds.vrdd.ArticleType,
                                    ds.vrdd.IsActive,
                                    ds.vrdd.FamilyCode,
                                    ds.vrdd.FamilyDesignation,
                                    SubFamilyCode = ds.vrdd.SubFamilyCode == null ? 0 : (int)ds.vrdd.SubFamilyCode,
                                    SubFamilyDesignation = ds.vrdd.SubFamilyDesignation == null ? "" : ds.vrdd.SubFamilyDesignation,
                                    SubSubFamilyCode = ds.vrdd.SubSubFamilyCode == null ? 0 : (int)ds.vrdd.SubSubFamilyCode,
                                    SubSubFamilyDesignation = ds.vrdd.SubSubFamilyDesignation == null ? "" : ds.vrdd.SubSubFamilyDesignation,
                                    BaseUnitCode = ds.vrdd.BaseUnitCode == null ? (ds.vrdd.UnitCode == null ? "" : ds.vrdd.UnitCode) : ds.vrdd.BaseUnitCode,
                                    BaseUnitDesignation = ds.vrdd.BaseUnitDesignation == null ? (ds.vrdd.UnitDesignation == null ? "" : ds.vrdd.UnitDesignation) : ds.vrdd.BaseUnitDesignation,
                                    DocumentTypeCode = ds.vrdd.DocumentTypeCode == null ? "" : ds.vrdd.DocumentTypeCode,
                                    ds.vrdd.Quantity,
                                    BaseQuantity = (ds.vrdd.Quantity * ds.vrdd.UnitAbsoluteValue),
                                    ds.vrdd.TriangulationCurrencyPrice,
                                    TotalWithoutTaxes = bfCalculation.ConvertCurrency(ds.documentCurrency, ds.vrdd.TotalWithoutTaxes, reportCurrency, eCurrencyRoundType.Document, eCurrencyPriceType.Sale, ds.vrdd.TriangulationCurrencyPrice, ds.vrdd.TriangulationCurrencyPrice),
                                    SalesPersonCode = ds.vrdd.SalesPersonCode == null ? "" : ds.vrdd.SalesPersonCode,
                                    ds.vrdd.TransactionType,
                                    ds.vrdd.DocumentTypeSAFTCode,
                                    ds.vrdd.DocumentDetailID,
                                    InternalType = (eDocumentDetailInternalType)ds.vrdd.DocumentDetailInternalType
                                }).Distinct();

            // The warehouse filter is added only when a bound differs from its default.
            // WarehouseSourceCode is converted to int so the test is numeric: "10" falls between
            // "2" and "20", which a string comparison would not give.
            if (warehouseFromCode != "0" || warehouseToCode != "9999")
            {
                queryResults = queryResults.Where(ds => (Convert.ToInt32(ds.WarehouseSourceCode) >= Convert.ToInt32(warehouseFromCode) && Convert.ToInt32(ds.WarehouseSourceCode) <= Convert.ToInt32(warehouseToCode)));
            }

            // The terminal and customer ranges are inclusive at both ends. A customer line with no
            // entity code was set to 0 above, so it drops out as soon as the lower bound is above
            // 0.
            if (terminalFromCode != "0" || terminalToCode != "9999")
            {
                queryResults = queryResults.Where(ds => (ds.TerminalCode >= Convert.ToInt32(terminalFromCode) && ds.TerminalCode <= Convert.ToInt32(terminalToCode)));
            }

            if (customerFromCode != "0" || customerToCode != "9999999")
            {
                queryResults = queryResults.Where(ds => (ds.CustomerCode >= Convert.ToInt32(customerFromCode) && ds.CustomerCode <= Convert.ToInt32(customerToCode)));
            }
            // Salesperson and user ranges use string.Compare, inclusive at both ends. A line
            // without a salesperson was set to "" above, which sorts before any non-empty lower
            // bound, so it is excluded once a lower bound is given.
            if (salesPersonFromCode != "" || salesPersonToCode != "ZZZ")
            {
                queryResults = queryResults.Where(ds => ((string.Compare(ds.SalesPersonCode, salesPersonFromCode) >= 0) && (string.Compare(ds.SalesPersonCode, salesPersonToCode) <= 0)));
            }

            // GetSelectedOptions returns the selected codes in Item1 and a flag in Item2. When
            // Item2 is true the shipping type filter is skipped entirely.
            var selectedShippingTypes = bfReports.GetSelectedOptions(ddlShippingTypes, false);
            if (!selectedShippingTypes.Item2)
            {
                queryResults = queryResults.Where(ds => selectedShippingTypes.Item1.Contains(ds.ShippingTypeCode));
            }

            var selectedDocumentTypeCodes = bfReports.GetSelectedOptions(ddlDocumentType, false);
            // Document types are filtered unconditionally, whatever Item2 is. If Item1 holds no
            // codes, no line passes and the report comes out empty.
            queryResults = queryResults.Where(ds => selectedDocumentTypeCodes.Item1.Contains(ds.DocumentTypeCode));

            if (userFromCode != "" || userToCode != "ZZZZZZZZZZ")
            {
                queryResults = queryResults.Where(ds => ((string.Compare(ds.UserCode, userFromCode) >= 0) && (string.Compare(ds.UserCode, userToCode) <= 0)));
            }

            var selectedCurrencyCodes = bfReports.GetSelectedOptions(ddlCurrencies, false);
            // Currency codes follow the same pattern as shipping types: the filter is skipped when
            // Item2 is true.
            if (!selectedCurrencyCodes.Item2)
            {
                queryResults = queryResults.Where(ds => selectedCurrencyCodes.Item1.Contains(ds.CurrencyCode));
            }

            // Apply filters
            if (ddlArticlesShow.SelectedValue == "0")
            {
                // In articles mode (value "0") the article and family ranges apply directly to
                // every line, composite articles included.
                if (articleFromCode != "" || articleToCode != "ZZZZZZZZZZZZZZZZZZZZZ")
                {
                    queryResults = queryResults.Where(dsc => ((string.Compare(dsc.ArticleCode, articleFromCode) >= 0) && (string.Compare(dsc.ArticleCode, articleToCode) <= 0)));
                }

                if (familyFromCode != "0" || familyToCode != "999999")
                {
                    queryResults = queryResults.Where(dsc => (dsc.FamilyCode >= Convert.ToInt32(familyFromCode) && dsc.FamilyCode <= Convert.ToInt32(familyToCode)));
                }

                if (subFamilyFromCode != "0" || subFamilyToCode != "999999")
                {
                    queryResults = queryResults.Where(dsc => (dsc.SubFamilyCode >= Convert.ToInt32(subFamilyFromCode) && dsc.SubFamilyCode <= Convert.ToInt32(subFamilyToCode)));
                }

                if (subSubFamilyFromCode != "0" || subSubFamilyToCode != "999999")
                {
                    queryResults = queryResults.Where(dsc => (dsc.SubSubFamilyCode >= Convert.ToInt32(subSubFamilyFromCode) && dsc.SubSubFamilyCode <= Convert.ToInt32(subSubFamilyToCode)));
                }
            }
            else
            {
                // In composition mode, lines whose ArticleType is Composition pass every article
                // and family range here. Their components are then filtered one by one in the loop
                // below instead.
                if (articleFromCode != "" || articleToCode != "ZZZZZZZZZZZZZZZZZZZZZ")
                {
                    queryResults = queryResults.Where(dsc => ((dsc.ArticleType == eArticleType.Composition) || ((string.Compare(dsc.ArticleCode, articleFromCode) >= 0) && (string.Compare(dsc.ArticleCode, articleToCode) <= 0))));
                }

                if (familyFromCode != "0" || familyToCode != "999999")
                {
                    queryResults = queryResults.Where(dsc => ((dsc.ArticleType == eArticleType.Composition) || (dsc.FamilyCode >= Convert.ToInt32(familyFromCode) && dsc.FamilyCode <= Convert.ToInt32(familyToCode))));
                }

                if (subFamilyFromCode != "0" || subFamilyToCode != "999999")
                {
                    queryResults = queryResults.Where(dsc => ((dsc.ArticleType == eArticleType.Composition) || (dsc.SubFamilyCode >= Convert.ToInt32(subFamilyFromCode) && dsc.SubFamilyCode <= Convert.ToInt32(subFamilyToCode))));
                }

                if (subSubFamilyFromCode != "0" || subSubFamilyToCode != "999999")
                {
                    queryResults = queryResults.Where(dsc => ((dsc.ArticleType == eArticleType.Composition) || (dsc.SubSubFamilyCode >= Convert.ToInt32(subSubFamilyFromCode) && dsc.SubSubFamilyCode <= Convert.ToInt32(subSubFamilyToCode))));
                }
            }

            // Choice "0" drops menu component lines and keeps menu article lines. Any other choice
            // does the reverse. As a result the report shows one of the two kinds of line, not
            // both.
            if (ddlArticlesOfTypeMenu.SelectedValue == "0")
            {
                queryResults = queryResults.Where(ds => ((int)ds.InternalType != (int)eDocumentDetailInternalType.MenuComponent));
            }
            else
            {
                queryResults = queryResults.Where(ds => ((int)ds.InternalType != (int)eDocumentDetailInternalType.MenuArticle));
            }

            // Enumerating queryResults runs the composed query. Every record adds one or more
            // movements to listArticleMovements through AddArticleValues or
            // AddArticleValuesFromComponent.
            foreach (var record in queryResults)
            {
                string reportOperationType = record.ReportOperationType;
                // On tare documents the sign is inverted: "+" becomes "-", and any other value,
                // "-" included, becomes "+".
                if (record.DocumentIsTare)
                {
                    if (record.ReportOperationType == "+")
                    {
                        reportOperationType = "-";
                    }
                    else
                    {
                        reportOperationType = "+";
                    }
                }

                // Composite lines are expanded into their components only in composition mode. In
                // articles mode they fall through to the else branch as a single movement.
                if (record.ArticleType == eArticleType.Composition && ddlArticlesShow.SelectedValue == "1")
                {
                    // Component figures are scaled by the parent's total quantity. A component
                    // with Quantity 2 under a parent with ParentTotalQuantity 5 gives Quantity 10,
                    // and a TotalWithoutTaxes of 1.50 gives Total 7.50. BaseQuantity also
                    // multiplies by UnitAbsoluteValue. Total stays in document currency until the
                    // loop converts it.
                    var queryResultsComposition = reportCompanyDatabase.ViewReportDocumentDetailCompositions.Where(vrcm => vrcm.DocumentDetailID == record.DocumentDetailID)
                                    .Select(vrcm => new cArticleMovement
                                    {
                                        ID = vrcm.ID,
                                        ArticleDesignation = vrcm.ArticleDesignation,
                                        ArticleCode = vrcm.ArticleCode,
                                        ArticleType = (eArticleType)vrcm.ArticleType,
                                        FamilyCode = vrcm.FamilyCode,
                                        FamilyDesignation = vrcm.FamilyDesignation,
                                        SubFamilyCode = (vrcm.SubFamilyCode == null ? 0 : vrcm.SubFamilyCode),
                                        SubFamilyDesignation = vrcm.SubFamilyDesignation == null ? "" : vrcm.SubFamilyDesignation,
                                        SubSubFamilyCode = (vrcm.SubSubFamilyCode == null ? 0 : vrcm.SubSubFamilyCode),
                                        SubSubFamilyDesignation = vrcm.SubSubFamilyDesignation == null ? "" : vrcm.SubSubFamilyDesignation,
                                        BaseUnitCode = vrcm.BaseUnitCode == null ? (vrcm.UnitCode == null ? "" : vrcm.UnitCode) : vrcm.BaseUnitCode,
                                        BaseUnitDesignation = vrcm.BaseUnitDesignation == null ? (vrcm.UnitDesignation == null ? "" : vrcm.UnitDesignation) : vrcm.BaseUnitDesignation,
                                        Quantity = (vrcm.Quantity * vrcm.ParentTotalQuantity),
                                        BaseQuantity = ((vrcm.Quantity * vrcm.ParentTotalQuantity) * vrcm.UnitAbsoluteValue),
                                        Total = ((vrcm.TotalWithoutTaxes * (decimal)vrcm.ParentTotalQuantity))
                                    });

                    // The article and family ranges are applied again to the components. Nested
                    // compositions pass every range so that AddArticleValuesFromComponent can
                    // handle them further down.
                    if (articleFromCode != "" || articleToCode != "ZZZZZZZZZZZZZZZZZZZZZ")
                    {
                        queryResultsComposition = queryResultsComposition.Where(dsc => (dsc.ArticleType == eArticleType.Composition) || ((string.Compare(dsc.ArticleCode, articleFromCode) >= 0) && (string.Compare(dsc.ArticleCode, articleToCode) <= 0)));
                    }

                    if (familyFromCode != "0" || familyToCode != "999999")
                    {
                        queryResultsComposition = queryResultsComposition.Where(dsc => (dsc.ArticleType == eArticleType.Composition) || (dsc.FamilyCode >= Convert.ToInt32(familyFromCode) && dsc.FamilyCode <= Convert.ToInt32(familyToCode)));
                    }

                    if (subFamilyFromCode != "0" || subFamilyToCode != "999999")
                    {
                        queryResultsComposition = queryResultsComposition.Where(dsc => (dsc.ArticleType == eArticleType.Composition) || (dsc.SubFamilyCode >= Convert.ToInt32(subFamilyFromCode)
                                                                                                                                                    && dsc.SubFamilyCode <= Convert.ToInt32(subFamilyToCode)));
                    }

                    if (subSubFamilyFromCode != "0" || subSubFamilyToCode != "999999")
                    {
                        queryResultsComposition = queryResultsComposition.Where(dsc => (dsc.ArticleType == eArticleType.Composition) || (dsc.SubSubFamilyCode >= Convert.ToInt32(subSubFamilyFromCode)
                                                                                                                                                    && dsc.SubSubFamilyCode <= Convert.ToInt32(subSubFamilyToCode)));
                    }

                    // The document currency is resolved once per record. Each component is
                    // converted with the parent record's triangulation price, the same way the
                    // query converts top-level line totals.
                    Currency documentCurrency = bfCurrency.GetCurrencyInfo(record.DocumentCurrencyID);
                    foreach (var composition in queryResultsComposition)
                    {
                        // Total is overwritten in place with the converted value before the
                        // movement is handed on, so the add methods receive report-currency
                        // amounts.
                        composition.Total = bfCalculation.ConvertCurrency(documentCurrency, composition.Total, reportCurrency, eCurrencyRoundType.Document, eCurrencyPriceType.Sale, record.TriangulationCurrencyPrice, record.TriangulationCurrencyPrice);
                        // Nested compositions go to AddArticleValuesFromComponent, which also
                        // receives the database. Plain components go straight to AddArticleValues.
                        // Both get the possibly inverted sign and the parent's customer code, name
                        // and tax payer ID.
                        if (composition.ArticleType == eArticleType.Composition)
                        {
                            AddArticleValuesFromComponent(reportCompanyDatabase, composition, reportOperationType, record.CustomerCode, record.CustomerName, record.CustomerTaxPayerID);
                        }
                        else
                        {
                            AddArticleValues(composition, reportOperationType, record.CustomerCode, record.CustomerName, record.CustomerTaxPayerID);
                        }
                    }
                }
                else
                {
                    // A non-expanded line becomes a single movement. Its Total was already
                    // converted to the report currency by the query, so no further conversion
                    // happens here.
                    AddArticleValues(new cArticleMovement
                    {
                        ArticleCode = record.ArticleCode,
                        ArticleDesignation = record.ArticleDesignation,
                        FamilyCode = record.FamilyCode,
                        FamilyDesignation = record.FamilyDesignation,
                        SubFamilyCode = record.SubFamilyCode,
                        SubFamilyDesignation = record.SubFamilyDesignation,
                        SubSubFamilyCode = record.SubSubFamilyCode,
                        SubSubFamilyDesignation = record.SubSubFamilyDesignation,
                        BaseUnitCode = record.BaseUnitCode,
                        BaseUnitDesignation = record.BaseUnitDesignation,
                        Quantity = record.Quantity,
                        BaseQuantity = record.BaseQuantity,
                        Total = record.TotalWithoutTaxes,
                    }, reportOperationType, record.CustomerCode, record.CustomerName, record.CustomerTaxPayerID);
                }
            }
            // The layout file is picked by company number and report. The custom variant is used
            // when ddlCustomReport has value 1.
            ReportMethod.LoadLayout(rpt, PathTools.GetFullReportName(PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, report, Convert.ToByte(ddlCustomReport.SelectedValue) == 1));

            rpt.Document.Printer.PrinterName = "";

            // When grouping by unit, BaseUnitCode or BaseUnitDesignation is the first sort key so
            // each unit's rows sit together. Order 0 sorts by codes, 1 by names and designations,
            // and 8 by tax payer ID and then article code. Any other order value leaves DataSource
            // unassigned here.
            if (cbGroupedByUnit.Checked)
            {
                if (Convert.ToByte(ddlOrder.SelectedValue) == 0)
                {
                    rpt.DataSource = listArticleMovements.OrderBy(l => l.BaseUnitCode).ThenBy(l => l.EntityCode).ThenBy(l => l.ArticleCode).ToList();
                }
                else if (Convert.ToByte(ddlOrder.SelectedValue) == 1)
                {
                    rpt.DataSource = listArticleMovements.OrderBy(l => l.BaseUnitDesignation).ThenBy(l => l.EntityName).ThenBy(l => l.ArticleDesignation).ToList();
                }
                else if (Convert.ToByte(ddlOrder.SelectedValue) == 8)
                {
                    rpt.DataSource = listArticleMovements.OrderBy(l => l.BaseUnitCode).ThenBy(l => l.EntityTaxPayerID).ThenBy(l => l.ArticleCode).ToList();
                }
            }
            else
            {
                if (Convert.ToByte(ddlOrder.SelectedValue) == 0)
                {
                    rpt.DataSource = listArticleMovements.OrderBy(l => l.EntityCode).ThenBy(l => l.ArticleCode).ToList();
                }
                else if (Convert.ToByte(ddlOrder.SelectedValue) == 1)
                {
                    rpt.DataSource = listArticleMovements.OrderBy(l => l.EntityName).ThenBy(l => l.ArticleDesignation).ToList();
                }
                else if (Convert.ToByte(ddlOrder.SelectedValue) == 8)
                {
                    rpt.DataSource = listArticleMovements.OrderBy(l => l.EntityTaxPayerID).ThenBy(l => l.ArticleCode).ToList();
                }
            }

            rpt.Restart();
            // Localized resources are applied to the report, then its header labels are filled
            // with the company name and the current time.
            ResourceTools.SetResource(Resource, rpt);
            ReportMethod.SetReportLabelContent(rpt, "lblHeader", CurrentSession.Company.ComercialDesignation);
            ReportMethod.SetReportLabelContent(rpt, "lblDateTime", DateTime.Now.ToString());
            // The layout receives "True" or "False" depending on whether ordering is by tax payer
            // ID (value 8).
            ReportMethod.SetReportLabelContent(rpt, "lblOrderByTaxPayerID", (Convert.ToByte(ddlOrder.SelectedValue) == 8).ToString());
            // This label takes the groupedByUnit field, while the sorting above reads
            // cbGroupedByUnit.Checked directly.
            ReportMethod.SetReportLabelContent(rpt, "lblGroupedByUnit", groupedByUnit.ToString());
            ReportMethod.SetReportLabelContent(rpt, "lblQuantityFormat",
                Global.GetQuantityStringFormat(generalConfiguration.QuantityNumberOfDecimals));
            // The value format uses the local currency's ArticleDecimals even when the report is
            // shown in another currency.
            ReportMethod.SetReportLabelContent(rpt, "lblValueFormat",
                Global.GetValueStringFormat(localCurrency.ArticleDecimals));
            // articlesShow is passed as its byte value in text form, so the layout reads "0" or
            // "1".
            ReportMethod.SetReportLabelContent(rpt, "lblArticlesShow", Convert.ToByte(articlesShow).ToString());

            // selectedOrder holds the localized name of the chosen order and goes into the filter
            // summary at the end.
            string selectedOrder = "";
            if (Convert.ToByte(ddlOrder.SelectedValue) == 0)
            {
                selectedOrder = Resource.GetString("ReportOrderByCode");
                ReportMethod.SetReportLabelContent(rpt, "lblCustomerCode", Resource.GetString("ReportCustomer"));
                ReportMethod.SetReportLabelContent(rpt, "lblCustomerName", Resource.GetString("ReportCustomerName"));
                ReportMethod.SetReportLabelContent(rpt, "lblCustomerTaxPayerID", Resource.GetString("ReportCustomerTaxPayerID"));

            }
            else if (Convert.ToByte(ddlOrder.SelectedValue) == 1)
            {
                selectedOrder = Resource.GetString("ReportOrderByDesignation");
                ReportMethod.SetReportLabelContent(rpt, "lblCustomerCode", Resource.GetString("ReportCustomer"));
                ReportMethod.SetReportLabelContent(rpt, "lblCustomerName", Resource.GetString("ReportCustomerName"));
                ReportMethod.SetReportLabelContent(rpt, "lblCustomerTaxPayerID", Resource.GetString("ReportCustomerTaxPayerID"));

            }
            else if (Convert.ToByte(ddlOrder.SelectedValue) == 8)
            {
                // For order 8 the column captions are rotated. The code column is titled with the
                // tax payer ID caption, the tax payer ID column with the name caption, and the
                // name column with the customer caption.
                selectedOrder = Resource.GetString("ReportOrderByTaxPayerID");
                ReportMethod.SetReportLabelContent(rpt, "lblCustomerCode", Resource.GetString("ReportCustomerTaxPayerID"));
                ReportMethod.SetReportLabelContent(rpt, "lblCustomerTaxPayerID", Resource.GetString("ReportCustomerName"));
                ReportMethod.SetReportLabelContent(rpt, "lblCustomerName", Resource.GetString("ReportCustomer"));
            }

            // Set dynamic query
            ReportMethod.ClearDynamicQuery();
            // The summary prints the filter fields after the defaults were substituted above. A
            // blank family range therefore reads 0 to 999999.
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromDate") + " " + txtFromDate.Text + " " +
                                         Resource.GetString("ReportToDate") + " " + txtToDate.Text);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromFamily") + " " + familyFromCode + " " +
                                         Resource.GetString("ReportToFamily") + " " + familyToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromSubFamily") + " " + subFamilyFromCode + " " +
                                         Resource.GetString("ReportToSubFamily") + " " + subFamilyToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromSubSubFamily") + " " + subSubFamilyFromCode +
                                         " " + Resource.GetString("ReportToSubSubFamily") + " " + subSubFamilyToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromArticle") + " " + articleFromCode + " " +
                                         Resource.GetString("ReportToArticle") + " " + articleToCode);
            // The salesperson range is listed only when that license option is available, although
            // the filter above is applied either way.
            if (CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionSalesPerson))
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromSalesPerson") + " " + salesPersonFromCode + " " +
                                             Resource.GetString("ReportToSalesPerson") + " " + salesPersonToCode);
            }
            // Shipping types are listed from Item1 even when Item2 caused the filter to be
            // skipped.
            string shippingTypes = bfReports.GetDropdownListSelectionString(selectedShippingTypes.Item1);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportShippingTypes") + ": " + shippingTypes);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromWarehouseCode") + " " + warehouseFromCode +
                                         " " + Resource.GetString("ReportToWarehouse") + " " + warehouseToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromTerminal") + " " + terminalFromCode + " " +
                                         Resource.GetString("ReportToTerminal") + " " + terminalToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromCustomer") + " " + customerFromCode + " " +
                                         Resource.GetString("ReportToCustomer") + " " + customerToCode);
            // Document types are listed from the same selection that filtered the query
            // unconditionally above.
            string documentTypeCodes = bfReports.GetDropdownListSelectionString(selectedDocumentTypeCodes.Item1);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportDocumentTypes") + ": " + documentTypeCodes);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportUserFrom") + " " + userFromCode + " " +
                                         Resource.GetString("ReportToUser") + " " + userToCode);
            // Currency lines appear only under the currencies license option. A non-local report
            // currency is shown from the currencyCode field, while the lookup above used
            // txtCurrencyCode.Text.
            if (CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionCurrencies))
            {
                string currencies = bfReports.GetDropdownListSelectionString(selectedCurrencyCodes.Item1);
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportCurrencies") + ": " + currencies);
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportCurrency") + " : " + (currencyToUse == 0 ?
                    Resource.GetString("ReportCurrencyLocal") : currencyCode));
            }
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportGroupedByUnit") + " : " + (groupedByUnit ? Resource.GetString("ReportYes") : Resource.GetString("ReportNo")));
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportOrderBy") + " : " + selectedOrder);
            // The article display mode is listed only under the compositions option, which is
            // checked with IsLicenseOptionAvailable rather than IsAnyLicenseOptionAvailable.
            if (CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ArticlesComposition))
            { 
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportArticlesShowOnly") + " : " + (articlesShow == 0 ?
                    Resource.GetString("ReportArticles") : Resource.GetString("ReportArticlesComposition")));
            }
            if (CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ArticleQuestions))
            {
                // articlesOfTypeMenu 0 is described as showing menus, and any other value as
                // showing components. This matches the filter choice on ddlArticlesOfTypeMenu
                // above.
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportArticlesOfTypeMenu") + " : " + (articlesOfTypeMenu == 0 ?
                    Resource.GetString("ArticlesOfTypeMenuShowMenu") : Resource.GetString("ArticlesOfTypeMenuShowComponents")));
            }
            // When the report database is read-only, the summary adds a line saying so.
            if (IsReadOnlyDatabase(reportCompanyDatabase))
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportUsingReadOnlyDatabase"));
            }

            // The accumulated summary is applied to the report, with null as the second argument.
            // The report is then run with the sorted list as its data source.
            ReportMethod.ApplyDynamicQuery(rpt, null);
            rpt.Run(false);
        }
    }
}
