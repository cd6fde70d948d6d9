/*
 * Builds the rows of a sales-against-cost report by article, comparing each article's sales total
 * with its gross, net and average cost prices. AddArticleValuesFromComponent walks the component
 * tree of a composition line, filters leaves by the article and family ranges held in page fields,
 * and converts their totals into the chosen currency. AddArticleValues finds or creates the
 * matching row in listArticleMovements, adds or subtracts the movement, and recomputes margin and
 * markup percentages from the running totals. wucButton_OnCommand checks the dropdown selections,
 * shows a progress box and hands ProcessReport to Global.CallMethodInANewThread.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Linq.Expressions;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Web.BusinessFunctions;
using DorneTia;

namespace Web.MReports.Transactions
{
    public partial class SalesCostSales : WebUIBasePage
    {
        /// <summary>
        /// Reads the view rows whose parent is recordComposition.ID and maps each to a
        /// cArticleMovement. Nested compositions recurse, and leaf components are converted and
        /// aggregated, so one sold composition can add to several article rows.
        /// </summary>
        private void AddArticleValuesFromComponent(DorneTiaDataContext reportCompanyDatabase, cArticleMovement recordComposition, string ReportOperationType, int CurrencyID, Currency chosenCurrency)
        {
            // Quantity scales the per-unit component quantity by the parent's total quantity and
            // UnitAbsoluteValue: 2 per unit × 5 parents × 1 = 10. Sub-family codes of 0 and empty
            // designations become null. The base unit falls back to the unit and then to "".
            IQueryable<cArticleMovement> queryDocumentDetailCompositions = reportCompanyDatabase.ViewReportDocumentDetailCompositions
                                                                        .Where(vrddc => vrddc.ParentDocumentDetailCompositionID == recordComposition.ID)
                                                                        .Select(vrddc => new cArticleMovement()
                                                                        {
                                                                            ID = vrddc.ID,
                                                                            ArticleID = vrddc.ArticleComponentID,
                                                                            ArticleDesignation = vrddc.ArticleDesignation,
                                                                            ArticleCode = vrddc.ArticleCode,
                                                                            ArticleType = (eArticleType)vrddc.ArticleType,
                                                                            FamilyCode = vrddc.FamilyCode,
                                                                            FamilyDesignation = vrddc.FamilyDesignation,
                                                                            SubFamilyCode = vrddc.SubFamilyCode == null ? (Int32?)null : vrddc.SubFamilyCode == 0 ? null : vrddc.SubFamilyCode,
                                                                            SubFamilyDesignation = vrddc.SubFamilyDesignation == null ? null : vrddc.SubFamilyDesignation == "" ? null : vrddc.SubFamilyDesignation,
                                                                            SubSubFamilyCode = vrddc.SubSubFamilyCode == null ? (Int32?)null : vrddc.SubSubFamilyCode == 0 ? null : vrddc.SubSubFamilyCode,
                                                                            SubSubFamilyDesignation = vrddc.SubSubFamilyDesignation == null ? null : vrddc.SubSubFamilyDesignation == "" ? null : vrddc.SubSubFamilyDesignation,
                                                                            BaseUnitCode = vrddc.BaseUnitCode != null ? vrddc.BaseUnitCode : vrddc.UnitCode != null ? vrddc.UnitCode : "",
                                                                            BaseUnitDesignation = vrddc.BaseUnitDesignation != null ? vrddc.BaseUnitDesignation : vrddc.UnitDesignation != null ? vrddc.UnitDesignation : "",
                                                                            Quantity = (vrddc.Quantity * vrddc.ParentTotalQuantity) * vrddc.UnitAbsoluteValue,
                                                                            Total = vrddc.TotalWithoutTaxes
                                                                        });

            // Each filter is added only when its range differs from the default bounds.
            // Compositions always pass so their own children are still reached and tested in the
            // recursive call.
            if (articleFromCode != "" || articleToCode != "ZZZZZZZZZZZZZZZZZZZZZ")
            {
                // The article code range is inclusive at both ends.
                queryDocumentDetailCompositions = queryDocumentDetailCompositions.Where(dsc => dsc.ArticleType == eArticleType.Composition || (String.Compare(dsc.ArticleCode, articleFromCode) >= 0 && String.Compare(dsc.ArticleCode, articleToCode) <= 0));
            }
            if (familyFromCode != "0" || familyToCode != "999999")
            {
                // Both family bounds are inclusive.
                queryDocumentDetailCompositions = queryDocumentDetailCompositions.Where(dsc => dsc.ArticleType == eArticleType.Composition || (dsc.FamilyCode >= Convert.ToInt32(familyFromCode) && dsc.FamilyCode <= Convert.ToInt32(familyToCode)));
            }
            if (subFamilyFromCode != "0" || subFamilyToCode != "999999")
            {
                // SubFamilyCode is nullable, and a null code compares false with both bounds.
                // Non-composition rows without a sub-family are therefore dropped whenever this
                // filter is active.
                queryDocumentDetailCompositions = queryDocumentDetailCompositions.Where(dsc => dsc.ArticleType == eArticleType.Composition || (dsc.SubFamilyCode >= Convert.ToInt32(subFamilyFromCode) && dsc.SubFamilyCode <= Convert.ToInt32(subFamilyToCode)));
            }
            if (subSubFamilyFromCode != "0" || subSubFamilyToCode != "999999")
            {
                // Rows without a sub-sub-family code are excluded in the same way when this range
                // is set.
                queryDocumentDetailCompositions = queryDocumentDetailCompositions.Where(dsc => dsc.ArticleType == eArticleType.Composition || (dsc.SubSubFamilyCode >= Convert.ToInt32(subSubFamilyFromCode) && dsc.SubSubFamilyCode <= Convert.ToInt32(subSubFamilyToCode)));
            }

            foreach (cArticleMovement recordArticleMovement in queryDocumentDetailCompositions)
            {
                if (recordArticleMovement.ArticleType == eArticleType.Composition)
                {
                    // The same currency and operation arguments are passed down, so every level of
                    // the tree is signed and converted alike.
                    AddArticleValuesFromComponent(reportCompanyDatabase, recordArticleMovement, ReportOperationType, CurrencyID, chosenCurrency);
                }
                else
                {
                    // Components pass a null matrix, so they are always priced with price group
                    // "A". Their totals come in the document currency and are converted first.
                    recordArticleMovement.Total = bfCalculation.ConvertCurrency(bfCurrency.GetCurrencyInfo(CurrencyID), recordArticleMovement.Total, chosenCurrency, eCurrencyRoundType.Document, eCurrencyPriceType.Sale);
                    AddArticleValues(reportCompanyDatabase, recordArticleMovement, ReportOperationType, CurrencyID, null, chosenCurrency);
                }
            }
        }

        /// <summary>
        /// Adds one leaf movement to the report row for its article. It picks a price group, reads
        /// the article's cost prices and updates the row's quantity, sales total and three cost
        /// totals before recomputing their percentages.
        /// </summary>
        private void AddArticleValues(DorneTiaDataContext reportCompanyDatabase, cArticleMovement documentDetailComponent, string ReportOperationType, int currencyID, int? articleMatrixID, Currency chosenCurrency)
        {
            // Stays "A" when no matrix ID is given or when no matrix with that ID exists.
            string priceGroup = "A";

            if (articleMatrixID != null)
            {
                IQueryable<ArticleMatrix> queryArticleMatrix = reportCompanyDatabase.ArticleMatrixes
                                                                .Where(am => am.ID == articleMatrixID);
                if (queryArticleMatrix.Any())
                {
                    priceGroup = queryArticleMatrix.First().PriceGroup;
                }
            }

            // When no price info comes back, the whole movement is skipped: neither its quantity
            // nor its sales total reaches the report.
            ArticlePrice articleCostprice = bfArticle.GetArticlePriceInfo(documentDetailComponent.ArticleID, currencyID, priceGroup);

            if (articleCostprice != null)
            {
                // Rows match on article code, and also on family code only when cbGroupedByFamily
                // is checked. An article seen under two families therefore gets two rows when
                // grouped and one row otherwise.
                cArticleMovement salesCostSalesLine =
                    listArticleMovements.Where(tsba => tsba.ArticleCode == documentDetailComponent.ArticleCode && (!cbGroupedByFamily.Checked || tsba.FamilyCode == documentDetailComponent.FamilyCode)).FirstOrDefault();

                if (salesCostSalesLine == null)
                {

                    // A new row starts from default quantity and totals and is added to the list
                    // at once, so later movements of the same article find it and accumulate into
                    // it.
                    salesCostSalesLine = new cArticleMovement()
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
                    };
                    listArticleMovements.Add(salesCostSalesLine);
                }

                // Cost prices carry their own currency and are converted into the chosen currency
                // with article rounding.
                Currency currencyArticleCostPrice = bfCurrency.GetCurrencyInfo(articleCostprice.CurrencyID);

                decimal articleCostpriceCurrencyRounded = bfCalculation.ConvertCurrency(currencyArticleCostPrice, articleCostprice.NetCostPrice, chosenCurrency, eCurrencyRoundType.Article, eCurrencyPriceType.Sale);
                decimal valueGross = bfCalculation.ConvertCurrency(currencyArticleCostPrice, articleCostprice.GrossCostPrice, chosenCurrency, eCurrencyRoundType.Article, eCurrencyPriceType.Sale);
                decimal valueAverage = bfCalculation.ConvertCurrency(currencyArticleCostPrice, articleCostprice.AverageCostPrice, chosenCurrency, eCurrencyRoundType.Article, eCurrencyPriceType.Sale);

                // "+" adds the movement and "-" subtracts it. Any other value leaves the totals
                // unchanged, yet the percentages below are still recomputed.
                if (ReportOperationType == "+")
                {
                    salesCostSalesLine.Quantity += documentDetailComponent.Quantity;
                    salesCostSalesLine.Total += documentDetailComponent.Total;
                    // Each cost total is unit cost times quantity: a gross cost of 2.50 for 10
                    // units adds 25.
                    salesCostSalesLine.TotalPCI += (valueGross * (decimal)documentDetailComponent.Quantity);
                    salesCostSalesLine.TotalPCL += (articleCostpriceCurrencyRounded * (decimal)documentDetailComponent.Quantity);
                    salesCostSalesLine.TotalPMC += (valueAverage * (decimal)documentDetailComponent.Quantity);
                }
                else if (ReportOperationType == "-")
                {
                    salesCostSalesLine.Quantity -= documentDetailComponent.Quantity;
                    salesCostSalesLine.Total -= documentDetailComponent.Total;
                    salesCostSalesLine.TotalPCI -= (valueGross * (decimal)documentDetailComponent.Quantity);
                    salesCostSalesLine.TotalPCL -= (articleCostpriceCurrencyRounded * (decimal)documentDetailComponent.Quantity);
                    salesCostSalesLine.TotalPMC -= (valueAverage * (decimal)documentDetailComponent.Quantity);
                }

                // The percentages are rebuilt from the accumulated totals after every movement, so
                // they describe the whole row. When Total is 0 the previous values are kept, which
                // avoids dividing by zero.
                if (salesCostSalesLine.Total != 0)
                {
                    // Strong is the margin on sales. With Total 200 and TotalPMC 150: (1 − 0.75) ×
                    // 100 = 25, cost 75.00 and profit 25.00.
                    salesCostSalesLine.PMCPercentageStrong = (1 - (salesCostSalesLine.TotalPMC / salesCostSalesLine.Total)) * 100;
                    salesCostSalesLine.PMCCostPercentage = Math.Round(salesCostSalesLine.TotalPMC / salesCostSalesLine.Total * 100, 2);
                    salesCostSalesLine.PMCProfitPercentage = 100 - salesCostSalesLine.PMCCostPercentage;
                }
                // Weak is the markup on cost. With the same numbers, 200 × 100 / 150 − 100 ≈
                // 33.33. It is skipped when the cost total is 0.
                if (salesCostSalesLine.TotalPMC != 0)
                {
                    salesCostSalesLine.PMCPercentageWeak = ((salesCostSalesLine.Total * 100) / salesCostSalesLine.TotalPMC) - 100;
                }

                // The same margin formulas are applied to the net cost totals.
                if (salesCostSalesLine.Total != 0)
                {
                    salesCostSalesLine.PCLPercentageStrong = (1 - (salesCostSalesLine.TotalPCL / salesCostSalesLine.Total)) * 100;
                    salesCostSalesLine.PCLCostPercentage = Math.Round(salesCostSalesLine.TotalPCL / salesCostSalesLine.Total * 100, 2);
                    salesCostSalesLine.PCLProfitPercentage = 100 - salesCostSalesLine.PCLCostPercentage;
                }
                // This is the markup over net cost, guarded against a zero net cost total.
                if (salesCostSalesLine.TotalPCL != 0)
                {
                    salesCostSalesLine.PCLPercentageWeak = ((salesCostSalesLine.Total * 100) / salesCostSalesLine.TotalPCL) - 100;
                }

                // The same margin formulas are applied to the gross cost totals.
                if (salesCostSalesLine.Total != 0)
                {
                    salesCostSalesLine.PCIPercentageStrong = (1 - (salesCostSalesLine.TotalPCI / salesCostSalesLine.Total)) * 100;
                    salesCostSalesLine.PCICostPercentage = Math.Round(salesCostSalesLine.TotalPCI / salesCostSalesLine.Total * 100, 2);
                    salesCostSalesLine.PCIProfitPercentage = 100 - salesCostSalesLine.PCICostPercentage;
                }
                // This is the markup over gross cost, guarded against a zero gross cost total.
                if (salesCostSalesLine.TotalPCI != 0)
                {
                    salesCostSalesLine.PCIPercentageWeak = ((salesCostSalesLine.Total * 100) / salesCostSalesLine.TotalPCI) - 100;
                }
            }
        }
        /// <summary>
        /// Only the "Confirm" command does anything; all other commands are ignored.
        /// </summary>
        private void wucButton_OnCommand(String command, String argument)
        {
            if (command == "Confirm")
            {
                // All three selections must be valid. The checks run in order, and the later ones
                // are not called once one fails.
                if (bfReports.SelectionIsValid(ddlDocumentType, cvDocumentTypes)
                && bfReports.SelectionIsValid(ddlCurrencies, cvCurrencies)
                && bfReports.SelectionIsValid(ddlShippingTypes, cvShippingTypes))
                {
                    // Registers the progress box script to run when the page loads, with the
                    // command formatted into it.
                    ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "ProgressBox", String.Format(ProgressBox.GetMessageBoxProgressScript(this, ""), command), true);

                    // PageRequest is assigned before ProcessReport is handed to
                    // Global.CallMethodInANewThread, so it is already set when that call starts.
                    PageRequest = this.Page.Request;
                    Global.CallMethodInANewThread(ProcessReport);
                }
            }
        }
    }
}
