/*
 * Builds and runs a sales report grouped by customer from one company database. runRpt fills in
 * defaults for every blank range bound on the page and reads closed, non-deleted normal customer
 * document lines dated from fromDate up to but not including toDate. It narrows them with the
 * page's range and dropdown filters, expanding composite articles into their components when that
 * display mode is chosen. It sends each resulting line to AddArticleValues or
 * AddArticleValuesFromComponent. It then binds listArticleMovements to the report layout, sets the
 * labels and the filter summary, and runs the report.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Web.UI;
using System.Web.UI.WebControls;
using Web.BusinessFunctions;
using DorneTia;
using Web.ReportTools;

namespace Web.MReports.Transactions
{
    public partial class SalesCustomerTopProfit : WebUIBasePage
    {

        #region Methods

        /// <summary>
        /// Reads its filter bounds from page fields such as familyFromCode and customerToCode, and
        /// writes defaults back into them. The later filters and the filter summary read those
        /// stored values, so this block must run first. It also sets the shared helpers bfCurrency,
        /// bfCalculation and bfArticle and the decimal counts used by the value helpers called in
        /// the loop.
        /// </summary>
        private void runRpt(DorneTia.DorneTiaDataContext reportCompanyDatabase)
        {
            // Clears any message left from an earlier run of the report on this page.
            wucMessagePanel1.ClearMessage();

            // Each blank bound gets a sentinel default. Each filter further down compares the
            // bound with the same sentinel and adds no condition when both ends still hold it. If
            // a default changes here, the matching check below must change with it, or an unwanted
            // range filter will be added.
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
            // Only the upper article bound gets a default. The lower bound is left as entered, and
            // the article checks below compare it with the empty string.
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
           
            // bfCurrency and bfCalculation must be set before the query is enumerated, because its
            // projection calls GetCurrencyInfo and ConvertCurrency for each row.
            bfCurrency = new BFCurrency(reportCompanyDatabase);

            // The local currency is always loaded. It supplies the price decimals and the value
            // format label even when the report is shown in another currency.
            var defCurrency = bfCurrency.GetCurrencyInfo(generalConfiguration.LocalCurrencyID);
            DorneTia.Currency reportCurrency = null;
            if (currencyToUse == ReportTools.eCurrencyToUse.Local)
            {
                reportCurrency = defCurrency;
            }
            else
            {
                // With a non-local choice, the report currency is looked up from the code typed in
                // txtCurrencyCode.
                reportCurrency = bfCurrency.GetCurrencyFromCode(txtCurrencyCode.Text);
            }
            bfCalculation = new BFCalculation(reportCompanyDatabase, generalConfiguration);
            bfArticle = new BFArticle(reportCompanyDatabase, generalConfiguration);
            // The price decimals come from the local currency, not from reportCurrency, so both
            // settings use the local currency's precision.
            pricesDecimals = defCurrency.ArticleDecimals;
            quantityDecimals = generalConfiguration.QuantityNumberOfDecimals;

            // The query is deferred, so the Where calls below only compose onto it, and nothing
            // runs until the foreach. Quantity is multiplied by UnitAbsoluteValue, for example 2
            // units of a 6-unit pack gives 12. TotalLiq is the net amount converted from the
            // line's document currency into reportCurrency, with the triangulation price passed as
            // both rates. Null codes and names become 0 or "". Distinct removes duplicate
            // projected rows.
            var documentDetailsQueryable = (from vrdd in reportCompanyDatabase.ViewReportDocumentDetails
                              where vrdd.DocumentDate >= fromDate && vrdd.DocumentDate < toDate
                              && vrdd.TransactionType == (int)eTransactionType.Normal
                              && vrdd.EntityType == (int)eEntityType.Customer
                              && vrdd.IsDeleted == false
                              && vrdd.IsClosed == true select new { vrdd, documentCurrency = bfCurrency.GetCurrencyInfo(vrdd.DocumentCurrencyID) }).Select(x => new
                              {
                                  DocumentID = x.vrdd.DocumentHeaderID,
                                  DocumentCode = x.vrdd.DocumentTypeCode,
                                  IsClosed = x.vrdd.IsClosed,
                                  IsDeleted = x.vrdd.IsDeleted,
                                  WarehouseSourceCode = x.vrdd.WarehouseSourceCode,
                                  TerminalCode = x.vrdd.TerminalCode,
                                  CustomerCode = x.vrdd.EntityCode == null ? 0 : (int)x.vrdd.EntityCode,
                                  CustomerName = x.vrdd.EntityName == null ? "" : x.vrdd.EntityName,
                                  DocumentTransactionType = x.vrdd.TransactionType,
                                  EntityType = x.vrdd.EntityType,
                                  ReportOperationType = x.vrdd.ReportOperationType,
                                  DocumentIsTare = x.vrdd.IsTare,
                                  CurrencyCode = x.vrdd.CurrencyCode,
                                  CurrencyID = x.vrdd.DocumentCurrencyID,
                                  ArticleID = x.vrdd.ArticleID,
                                  ArticleCode = x.vrdd.ArticleCode,
                                  ArticleDesignation = x.vrdd.ArticleDesignation,
                                  ArticleType = (eArticleType)x.vrdd.ArticleType,
                                  ArticleMatrixID = x.vrdd.ArticleMatrixID == null ? 0 : (int)x.vrdd.ArticleMatrixID,
                                  CompanyCurrencyID = x.vrdd.DocumentCurrencyID,
                                  IsActive = x.vrdd.IsActive,
                                  FamilyCode = x.vrdd.FamilyCode,
                                  FamilyDesignation = x.vrdd.FamilyDesignation,
                                  SubFamilyCode = x.vrdd.SubFamilyCode == null ? 0 : (int)x.vrdd.SubFamilyCode,
                                  SubFamilyDesignation = x.vrdd.SubFamilyDesignation == null ? "" : x.vrdd.SubFamilyDesignation,
                                  SubSubFamilyCode = x.vrdd.SubSubFamilyCode == null ? 0 : (int)x.vrdd.SubSubFamilyCode,
                                  SubSubFamilyDesignation = x.vrdd.SubSubFamilyDesignation == null ? "" : x.vrdd.SubSubFamilyDesignation,
                                  DocumentTypeCode = x.vrdd.DocumentTypeCode,
                                  ShippingTypeCode = x.vrdd.ShippingTypeCode == null ? "" : x.vrdd.ShippingTypeCode,
                                  Quantity = x.vrdd.Quantity * x.vrdd.UnitAbsoluteValue,
                                  TriangulationCurrencyPrice = x.vrdd.TriangulationCurrencyPrice,
                                  TotalLiq = bfCalculation.ConvertCurrency(x.documentCurrency, x.vrdd.TotalWithoutTaxes, reportCurrency, eCurrencyRoundType.Document, eCurrencyPriceType.Sale, x.vrdd.TriangulationCurrencyPrice, x.vrdd.TriangulationCurrencyPrice),
                                  DocumentDate = x.vrdd.DocumentDate.Date,
                                  DocumentYear = (int)x.vrdd.DocumentYear,
                                  TransactionType = x.vrdd.TransactionType,
                                  DocumentTypeSAFTCode = x.vrdd.DocumentTypeSAFTCode,
                                  DocumentDetailID = x.vrdd.DocumentDetailID,
                                  InternalType = (eDocumentDetailInternalType)x.vrdd.DocumentDetailInternalType
                              }).Distinct();

            // Filter by Warehouse
            if (warehouseFromCode != "0" || warehouseToCode != "9999")
            {
                // Both bounds are converted from text to int, and the range is inclusive at both
                // ends. For example, "3" to "5" keeps warehouses 3, 4 and 5.
                documentDetailsQueryable = documentDetailsQueryable.Where(ds => ds.WarehouseSourceCode >= Convert.ToInt32(warehouseFromCode) && ds.WarehouseSourceCode <= Convert.ToInt32(warehouseToCode));
            }

            // Filter by Terminal
            if (terminalFromCode != "0" || terminalToCode != "9999")
            {
                // The terminal range works the same way as the warehouse range, inclusive at both
                // ends, and is skipped only while both bounds hold their defaults.
                documentDetailsQueryable = documentDetailsQueryable.Where(ds => ds.TerminalCode >= Convert.ToInt32(terminalFromCode) && ds.TerminalCode <= Convert.ToInt32(terminalToCode));
            }

            // Filter by Customer
            if (customerFromCode != "0" || customerToCode != "9999999")
            {
                // Customer codes that were null in the view are projected as 0, so such lines only
                // pass this filter when the range starts at 0.
                documentDetailsQueryable = documentDetailsQueryable.Where(ds => ds.CustomerCode >= Convert.ToInt32(customerFromCode) && ds.CustomerCode <= Convert.ToInt32(customerToCode));
            }

            // filter by shipping types
            var shppingTypes = bfReports.GetSelectedOptions(ddlShippingTypes, false);
            // When Item2 of the selection tuple is true, no shipping type filter is added and
            // every shipping type passes. Lines with no shipping type were projected as "" and
            // must match "" in the list to pass otherwise.
            if (!shppingTypes.Item2)
            {
                documentDetailsQueryable = documentDetailsQueryable.Where(ds => shppingTypes.Item1.Contains(ds.ShippingTypeCode));
            }


            // filter by Document Type
            var documentTypes = bfReports.GetSelectedOptions(ddlDocumentType, false);
            // Unlike the shipping type and currency filters, this one does not check Item2 and is
            // always added. An empty selection list therefore matches no line and the report is
            // empty.
            documentDetailsQueryable = documentDetailsQueryable.Where(ds => documentTypes.Item1.Contains(ds.DocumentCode));

            // filter by Currencies
            var currencies = bfReports.GetSelectedOptions(ddlCurrencies, false);
            if (!currencies.Item2)
            {
                // The currency filter matches on the document's currency code, not on the report
                // currency chosen above.
                documentDetailsQueryable = documentDetailsQueryable.Where(ds => currencies.Item1.Contains(ds.CurrencyCode));
            }

            //filter by articles type
            if (ddlArticlesShow.SelectedValue == ((byte)eArticlesShow.ArticlesMenu).ToString())
            {
                // filter by Article Code
                if (articleFromCode != "" || articleToCode != "ZZZZZZZZZZZZZZZZZZZZZ")
                {
                    // Article codes are compared as strings with string.Compare, so ordering is by
                    // text, not by number. For example, "100" falls between "1" and "2".
                    documentDetailsQueryable = documentDetailsQueryable.Where(ds => string.Compare(ds.ArticleCode, articleFromCode) >= 0 && string.Compare(ds.ArticleCode, articleToCode) <= 0);
                }
                // filter by Family Code
                if (familyFromCode != "0" || familyToCode != "999999")
                {
                    documentDetailsQueryable = documentDetailsQueryable.Where(ds => ds.FamilyCode >= Convert.ToInt32(familyFromCode) && ds.FamilyCode <= Convert.ToInt32(familyToCode));
                }
                // filter by Subfamily Code
                if (subFamilyFromCode != "0" || subFamilyToCode != "999999")
                {
                    documentDetailsQueryable = documentDetailsQueryable.Where(ds => ds.SubFamilyCode >= Convert.ToInt32(subFamilyFromCode) && ds.SubFamilyCode <= Convert.ToInt32(subFamilyToCode));
                }
                // filter by SubSubFamily Code
                if (subSubFamilyFromCode != "0" || subSubFamilyToCode != "999999")
                {
                    documentDetailsQueryable = documentDetailsQueryable.Where(ds => ds.SubSubFamilyCode >= Convert.ToInt32(subSubFamilyFromCode) && ds.SubSubFamilyCode <= Convert.ToInt32(subSubFamilyToCode));
                }
            }
            else
            {
                // In component mode, composite articles bypass the article and family filters
                // here. Their components are filtered one by one in the loop instead, so a
                // composite outside the range can still add components that fall inside it.
                if (articleFromCode != "" || articleToCode != "ZZZZZZZZZZZZZZZZZZZZZ")
                {
                    documentDetailsQueryable = documentDetailsQueryable.Where(dsc => (eArticleType)dsc.ArticleType == eArticleType.Composition || (string.Compare(dsc.ArticleCode, articleFromCode) >= 0 && string.Compare(dsc.ArticleCode, articleToCode) <= 0));
                }
                // filter by Family Code
                if (familyFromCode != "0" || familyToCode != "999999")
                {
                    documentDetailsQueryable = documentDetailsQueryable.Where(dsc => (eArticleType)dsc.ArticleType == eArticleType.Composition || (dsc.FamilyCode >= Convert.ToInt32(familyFromCode) && dsc.FamilyCode <= Convert.ToInt32(familyToCode)));
                }
                // filter by Subfamily Code
                if (subFamilyFromCode != "0" || subFamilyToCode != "999999")
                {
                    documentDetailsQueryable = documentDetailsQueryable.Where(dsc => (eArticleType)dsc.ArticleType == eArticleType.Composition || (dsc.SubFamilyCode >= Convert.ToInt32(subFamilyFromCode) && dsc.SubFamilyCode <= Convert.ToInt32(subFamilyToCode)));
                }
                // filter by SubSubFamily Code
                if (subSubFamilyFromCode != "0" || subSubFamilyToCode != "999999")
                {
                    documentDetailsQueryable = documentDetailsQueryable.Where(dsc => (eArticleType)dsc.ArticleType == eArticleType.Composition || (dsc.SubSubFamilyCode >= Convert.ToInt32(subSubFamilyFromCode) && dsc.SubSubFamilyCode <= Convert.ToInt32(subSubFamilyToCode)));
                }
            }

            // filter by Article Type Menu
            if (ddlArticlesOfTypeMenu.SelectedValue == ((byte)eArticlesOfTypeMenu.ShowMenu).ToString())
            {
                // Exactly one of these two exclusions always applies, so a menu is counted either
                // as its menu line or as its component lines, never both. ShowMenu keeps the menu
                // line and drops its components.
                documentDetailsQueryable = documentDetailsQueryable.Where(ds => ds.InternalType != eDocumentDetailInternalType.MenuComponent);
            }
            else
            {
                documentDetailsQueryable = documentDetailsQueryable.Where(ds => ds.InternalType != eDocumentDetailInternalType.MenuArticle);
            }

            // Enumerating runs the composed query against the database. Each row is then processed
            // in memory, one at a time.
            foreach (var record in documentDetailsQueryable)
            {
                // A tare document reverses the line's sign. "+" becomes "-", and any other value
                // becomes "+". The adjusted sign is passed on instead of the raw one.
                string reportOperationType = record.ReportOperationType;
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
                if (record.ArticleType == eArticleType.Composition)
                {
                    // Only in component mode is a composite line replaced by its components. In
                    // the other mode it falls through and is added as a single article.
                    if (ddlArticlesShow.SelectedValue == ((byte)eArticlesShow.ArticlesComponents).ToString())
                    {
                        // Runs a separate query for each composite line. Component quantity is its
                        // own quantity times the parent's total quantity times its unit value. For
                        // example, 2 × 3 × 1 gives 6. The component total is multiplied by the
                        // parent quantity only, with no currency conversion at this point.
                        var records = (from vrcm in reportCompanyDatabase.ViewReportDocumentDetailCompositions
                                       where vrcm.DocumentDetailID == record.DocumentDetailID
                                       select new cArticleMovement
                                       {
                                           ID = vrcm.ID,
                                           ArticleID = vrcm.ArticleID,
                                           ArticleDesignation = vrcm.ArticleDesignation,
                                           ArticleCode = vrcm.ArticleCode,
                                           ArticleType = (eArticleType)vrcm.ArticleType,
                                           FamilyCode = vrcm.FamilyCode,
                                           FamilyDesignation = vrcm.FamilyDesignation,
                                           SubFamilyCode = vrcm.SubFamilyCode == null ? 0 : vrcm.SubFamilyCode,
                                           SubFamilyDesignation = vrcm.SubFamilyDesignation == null ? "" : vrcm.SubFamilyDesignation,
                                           SubSubFamilyCode = vrcm.SubSubFamilyCode == null ? 0 : vrcm.SubSubFamilyCode,
                                           SubSubFamilyDesignation = vrcm.SubSubFamilyDesignation == null ? "" : vrcm.SubSubFamilyDesignation,
                                           Quantity = vrcm.Quantity * vrcm.ParentTotalQuantity * vrcm.UnitAbsoluteValue,
                                           TotalLiq = vrcm.TotalWithoutTaxes * Convert.ToDecimal(vrcm.ParentTotalQuantity),
                                       });

                        // filter by Article Code
                        if (articleFromCode != "" || articleToCode != "ZZZZZZZZZZZZZZZZZZZZZ")
                        {
                            // The same ranges as the main query are applied to the components, and
                            // nested composite components again bypass them.
                            records = records.Where(dsc => (eArticleType)dsc.ArticleType == eArticleType.Composition || (string.Compare(dsc.ArticleCode, articleFromCode) >= 0 && string.Compare(dsc.ArticleCode, articleToCode) <= 0));
                        }
                        // filter by Family Code
                        if (familyFromCode != "0" || familyToCode != "999999")
                        {
                            records = records.Where(dsc => dsc.ArticleType == eArticleType.Composition || (dsc.FamilyCode >= Convert.ToInt32(familyFromCode) && dsc.FamilyCode <= Convert.ToInt32(familyToCode)));
                        }
                        // filter by Subfamily Code
                        if (subFamilyFromCode != "0" || subFamilyToCode != "999999")
                        {
                            records = records.Where(dsc => dsc.ArticleType == eArticleType.Composition || (dsc.SubFamilyCode >= Convert.ToInt32(subFamilyFromCode) && dsc.SubFamilyCode <= Convert.ToInt32(subFamilyToCode)));
                        }
                        // filter by SubSubFamily Code
                        if (subSubFamilyFromCode != "0" || subSubFamilyToCode != "999999")
                        {
                            records = records.Where(dsc => dsc.ArticleType == eArticleType.Composition || (dsc.SubSubFamilyCode >= Convert.ToInt32(subSubFamilyFromCode) && dsc.SubSubFamilyCode <= Convert.ToInt32(subSubFamilyToCode)));
                        }
                        foreach (var recordComposition in records)
                        {
                            // A component that is itself composite goes to
                            // AddArticleValuesFromComponent, which is not given the matrix ID. A
                            // plain component goes to AddArticleValues with the parent line's
                            // matrix ID.
                            if (recordComposition.ArticleType == eArticleType.Composition)
                            {
                                AddArticleValuesFromComponent(reportCompanyDatabase, recordComposition, reportOperationType, record.CustomerCode, record.CustomerName, record.CurrencyID, reportCurrency);
                            }
                            else
                            {
                                AddArticleValues(reportCompanyDatabase, recordComposition, reportOperationType, record.CustomerCode, record.CustomerName, record.CurrencyID, record.ArticleMatrixID, reportCurrency);
                            }
                        }
                        // Skips building a movement for the composite line itself, so its value is
                        // not counted on top of its components.
                        continue;
                    }
                }

                // Builds a movement for a plain line, or for a composite line shown as a single
                // article. It carries the already converted TotalLiq and the unit-adjusted
                // quantity from the projection.
                var movement = new cArticleMovement
                {
                    ArticleID = record.ArticleID,
                    ArticleDesignation = record.ArticleDesignation,
                    ArticleCode = record.ArticleCode,
                    FamilyCode = record.FamilyCode,
                    FamilyDesignation = record.FamilyDesignation,
                    SubFamilyCode = record.SubFamilyCode,
                    SubFamilyDesignation = record.SubFamilyDesignation,
                    SubSubFamilyCode = record.SubSubFamilyCode,
                    SubSubFamilyDesignation = record.SubSubFamilyDesignation,
                    Quantity = record.Quantity,
                    TotalLiq = record.TotalLiq
                };

                // Both paths pass the customer code, customer name and document currency ID, so
                // each value is attributed to the customer of its source document.
                AddArticleValues(reportCompanyDatabase, movement, reportOperationType, record.CustomerCode, record.CustomerName, record.CurrencyID, record.ArticleMatrixID, reportCurrency);
            }

            // Loads either the company's custom layout or the standard one, depending on
            // ddlCustomReport.
            ReportMethod.LoadLayout(rpt, PathTools.GetFullReportName(PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, report, Convert.ToByte(ddlCustomReport.SelectedValue) == (byte)eYesNo.Yes));
            // The printer name is cleared on the loaded layout before the data is bound.
            rpt.Document.Printer.PrinterName = "";
            
            // listArticleMovements is filtered again by customer range using the defaulted bounds.
            // Because the default upper bound is "9999999", an entity code of 10000000 is dropped
            // even when no customer range was entered. ToList takes a snapshot before binding.
            if (Convert.ToByte(ddlOrder.SelectedValue) == (byte)ReportTools.eOrderBy.Code)
            {
                rpt.DataSource = listArticleMovements.Where(l => l.EntityCode >= Convert.ToInt32(customerFromCode) && l.EntityCode <= Convert.ToInt32(customerToCode)).OrderBy(l => l.EntityCode).ToList();
            }
            else
            {
                // The name ordering uses EntityName, so customers whose name was null in the view
                // sort first with the "" they were given.
                rpt.DataSource = listArticleMovements.Where(l => l.EntityCode >= Convert.ToInt32(customerFromCode) && l.EntityCode <= Convert.ToInt32(customerToCode)).OrderBy(l => l.EntityName).ToList();
            }

            // Restart is called after the new data source is set and before labels are filled, so
            // the layout starts from the fresh list.
            rpt.Restart();
            ResourceTools.SetResource(Resource, rpt);
            ReportMethod.SetReportLabelContent(rpt, "lblHeader", CurrentSession.Company.ComercialDesignation);
            ReportMethod.SetReportLabelContent(rpt, "lblDateTime", System.DateTime.Now.ToString());
            // The quantity format uses the configured quantity decimals. The value format uses the
            // local currency's decimals, as noted above.
            ReportMethod.SetReportLabelContent(rpt, "lblQuantityFormat", Global.GetQuantityStringFormat(generalConfiguration.QuantityNumberOfDecimals));
            ReportMethod.SetReportLabelContent(rpt, "lblValueFormat", Global.GetValueStringFormat(defCurrency.ArticleDecimals));
            // The articles display mode is passed to the layout as its numeric byte value in text
            // form.
            ReportMethod.SetReportLabelContent(rpt, "lblArticlesShow", Convert.ToByte(articlesShow).ToString());
            ReportMethod.SetReportLabelContent(rpt, "lblPercentageFormat", Global.GetPercentageStringFormat());
            // The price label follows the selected price type. If the selection matches none of
            // the three values, lblArticlePrice is left as the layout defines it.
            if (ddlPricesToShow.SelectedValue == ((byte)eArticlePriceDocumentToShow.SalePrice).ToString())
            {
                ReportMethod.SetReportLabelContent(rpt, "lblArticlePrice", Resource.GetString("ReportTotalPCL"));
            }
            else if (ddlPricesToShow.SelectedValue == ((byte)eArticlePriceDocumentToShow.CostPrice).ToString())
            {
                ReportMethod.SetReportLabelContent(rpt, "lblArticlePrice", Resource.GetString("ReportTotalPCI"));

            }
            else if (ddlPricesToShow.SelectedValue == ((byte)eArticlePriceDocumentToShow.SupplierBuyPrice).ToString())
            {
                ReportMethod.SetReportLabelContent(rpt, "lblArticlePrice", Resource.GetString("ReportTotalPMC"));
            }

            // Dynamic Query
            ReportMethod.ClearDynamicQuery();
            // The summary prints the bound values after defaulting, so a blank range appears with
            // its sentinel values, for example 0 to 9999.
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromDate") + " " + txtFromDate.Text + " " + Resource.GetString("ReportToDate") + " " + txtToDate.Text);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromFamily") + " " + familyFromCode + " " + Resource.GetString("ReportToFamily") + " " + familyToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromSubFamily") + " " + subFamilyFromCode + " " + Resource.GetString("ReportToSubFamily") + " " + subFamilyToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromSubSubFamily") + " " + subSubFamilyFromCode + " " + Resource.GetString("ReportToSubSubFamily") + " " + subSubFamilyToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromArticle") + " " + articleFromCode + " " + Resource.GetString("ReportToArticle") + " " + articleToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromWarehouseCode") + " " + warehouseFromCode + " " + Resource.GetString("ReportToWarehouse") + " " + warehouseToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromTerminal") + " " + terminalFromCode + " " + Resource.GetString("ReportToTerminal") + " " + terminalToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromCustomer") + " " + customerFromCode + " " + Resource.GetString("ReportToCustomer") + " " + customerToCode);
            // The document type and shipping type lines are built from the same selection lists
            // used for filtering, so they match what was applied.
            var selectedDocumentTypeString = bfReports.GetDropdownListSelectionString(documentTypes.Item1);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportDocumentTypes") + ": " + selectedDocumentTypeString);
            var selectedShippingTypes = bfReports.GetDropdownListSelectionString(shppingTypes.Item1);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportShippingTypes") + ": " + selectedShippingTypes);
            // Currency lines appear only when the transaction currencies license option is
            // present. The currency name shown comes from currencyCode, not from txtCurrencyCode.
            if (CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(new cApplicationInfo.eLicenseOptionType[] { cApplicationInfo.eLicenseOptionType.TransactionCurrencies }))
            {
                var selectedCurrencies = bfReports.GetDropdownListSelectionString(currencies.Item1);
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportCurrencies") + ": " + selectedCurrencies);
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportCurrency") + " : " + (currencyToUse == ReportTools.eCurrencyToUse.Local ? Resource.GetString("ReportCurrencyLocal") : currencyCode));
            }
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportPricesToShow") + ": " + ddlPricesToShow.SelectedItem + " - " + Resource.GetString("ReportMinimumValue") + ": " + txtMinimumValue.Text);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportOrderBy") + " " + (Convert.ToByte(ddlOrder.SelectedValue) == (byte)ReportTools.eOrderBy.Code ? Resource.GetString("ReportOrderByCode") : Resource.GetString("ReportOrderByDesignation")));
            if (CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ArticlesComposition))
            {
                // These lines read the articlesShow and articlesOfTypeMenu fields, while the
                // filters above read the dropdowns directly.
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportArticlesShowOnly") + " : " + (articlesShow == eArticlesShow.ArticlesMenu ? Resource.GetString("ReportArticles") : Resource.GetString("ReportArticlesComposition")));
            }
            if (CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ArticleQuestions))
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportArticlesOfTypeMenu") + " : " + (articlesOfTypeMenu == eArticlesOfTypeMenu.ShowMenu ? Resource.GetString("ArticlesOfTypeMenuShowMenu") : Resource.GetString("ArticlesOfTypeMenuShowComponents")));
            }
            // Adds a note to the summary when the data came from a read-only database.
            if (IsReadOnlyDatabase(reportCompanyDatabase))
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportUsingReadOnlyDatabase"));
            }

            // The summary must be applied to the report before Run is called, or the layout is
            // rendered without it.
            ReportMethod.ApplyDynamicQuery(rpt);
            rpt.Run(false);
        }

        #endregion

    }
}
