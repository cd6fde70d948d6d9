/*
 * Builds a per-article sales report by folding document lines into running totals held in
 * listArticleMovements. AddArticleValuesFromComponent expands a composed article into its
 * components from the report view, scaling quantities and totals by the parent quantity. It
 * applies the article and family range filters and recurses into nested compositions. Every
 * non-composition line goes to AddArticleValues, which finds or creates the entry for its key,
 * records a unit price and adds or subtracts the line's quantities and total by the operation
 * sign. Confirming with valid selections shows a progress box and runs ProcessReport on a new
 * thread.
 */
using System;
using System.Linq;
using System.Web.UI;
namespace Web.MReports.Transactions
{
    public partial class SalesArticleTotals : WebUIBasePage
    {
        /// <summary>
        /// Método responsável por obter as informações de cada artigo do documento de venda
        /// </summary>
        /// <param name="reportCompanyDatabase">Base de dados on estão persistidos os dados utilizados para alimentar o relatório</param>
        /// <param name="recordComposition">Componente VendaArtigo do documento</param>
        /// <param name="ReportOperationType">Tipo de operação (+ | -)</param>
        /// <param name="EntityCode">Código da entidade do documento de movimentação</param>
        /// <param name="FormattedDocumentInfo">Nome do documento de movimentação</param>
        /// <param name="DocumentDate">Data do documento de movimentação</param>
        /// <param name="CurrencyID">Moeda do documento de movimentação</param>
        /// <param name="reportCurrency">Moeda pela qual os valores vão ser calculados no relatório</param>
        private void AddArticleValuesFromComponent(DorneTia.DorneTiaDataContext reportCompanyDatabase, cArticleMovement recordComposition, String ReportOperationType, int EntityCode, String FormattedDocumentInfo, DateTime DocumentDate, int CurrencyID, DorneTia.Currency reportCurrency)
        {
            // Reads the direct children of the given component. Null subfamily codes become 0 and
            // null designations become empty strings, and a missing base unit falls back to the
            // line unit. Example: Quantity 2 with ParentTotalQuantity 3 gives Quantity 6; with
            // UnitAbsoluteValue 12, BaseQuantity is 72; TotalWithoutTaxes 4 gives Total 12.
            // Discounts are always 0 for component lines.
            var compositionDetails = from vrddc in reportCompanyDatabase.ViewReportDocumentDetailCompositions
                                     where vrddc.ParentDocumentDetailCompositionID == recordComposition.ID
                                     select new cArticleMovement
                                     {
                                         ID = vrddc.ID,
                                         ArticleID = vrddc.ArticleID,
                                         ArticleDesignation = vrddc.ArticleDesignation,
                                         ArticleCode = vrddc.ArticleCode,
                                         ArticleType = (eArticleType)vrddc.ArticleType,
                                         FamilyCode = vrddc.FamilyCode,
                                         FamilyDesignation = vrddc.FamilyDesignation,
                                         SubFamilyCode = (vrddc.SubFamilyCode == null ? 0 : vrddc.SubFamilyCode),
                                         SubFamilyDesignation = vrddc.SubFamilyDesignation == null ? "" : vrddc.SubFamilyDesignation,
                                         SubSubFamilyCode = (vrddc.SubSubFamilyCode == null ? 0 : vrddc.SubSubFamilyCode),
                                         SubSubFamilyDesignation = vrddc.SubSubFamilyDesignation == null ? "" : vrddc.SubSubFamilyDesignation,
                                         BaseUnitCode = vrddc.BaseUnitCode == null ? (vrddc.UnitCode == null ? "" : vrddc.UnitCode) : vrddc.BaseUnitCode,
                                         BaseUnitDesignation = vrddc.BaseUnitDesignation == null ? (vrddc.UnitDesignation == null ? "" : vrddc.UnitDesignation) : vrddc.BaseUnitDesignation,
                                         Discount1 = 0,
                                         Discount2 = 0,
                                         Quantity = vrddc.Quantity * vrddc.ParentTotalQuantity,
                                         BaseQuantity = (vrddc.Quantity * vrddc.ParentTotalQuantity) * vrddc.UnitAbsoluteValue,
                                         Total = vrddc.TotalWithoutTaxes * (decimal)vrddc.ParentTotalQuantity
                                     };

            // Each range filter is added only when a bound differs from its default, so an
            // unfiltered report adds no conditions to the query.
            if (articleFromCode != "" || articleToCode != "ZZZZZZZZZZZZZZZZZZZZZ")
            {
                // Compositions always pass every filter so that recursion can still reach children
                // that do fall inside the range; only leaf articles are tested against the bounds.
                compositionDetails = compositionDetails.Where(dsc => dsc.ArticleType == eArticleType.Composition || (string.Compare(dsc.ArticleCode, articleFromCode) >= 0 && string.Compare(dsc.ArticleCode, articleToCode) <= 0));
            }

            if (familyFromCode != "0" || familyToCode != "999999")
            {
                // The bounds are text, so Convert.ToInt32 parses them and throws FormatException
                // if one is not a whole number.
                compositionDetails = compositionDetails.Where(dsc => dsc.ArticleType == eArticleType.Composition || (dsc.FamilyCode >= Convert.ToInt32(familyFromCode) && dsc.FamilyCode <= Convert.ToInt32(familyToCode)));
            }

            if (subFamilyFromCode != "0" || subFamilyToCode != "999999")
            {
                // Subfamily codes that were null were mapped to 0 above, so such articles only
                // pass when the lower bound is 0.
                compositionDetails = compositionDetails.Where(dsc => dsc.ArticleType == eArticleType.Composition || (dsc.SubFamilyCode >= Convert.ToInt32(subFamilyFromCode) && dsc.SubFamilyCode <= Convert.ToInt32(subFamilyToCode)));
            }

            if (subSubFamilyFromCode != "0" || subSubFamilyToCode != "999999")
            {
                compositionDetails = compositionDetails.Where(dsc => dsc.ArticleType == eArticleType.Composition || (dsc.SubSubFamilyCode >= Convert.ToInt32(subSubFamilyFromCode) && dsc.SubSubFamilyCode <= Convert.ToInt32(subSubFamilyToCode)));
            }
            // Percorrer os artigos do componente
            foreach (cArticleMovement parentArticleMovement in compositionDetails)
            {
                if (parentArticleMovement.ArticleType == eArticleType.Composition) //Percorrer recursivamente os artigos do componente
                {
                    // The component's own ID becomes the parent filter for the next query, so
                    // nesting of any depth is walked until only leaf articles remain.
                    AddArticleValuesFromComponent(reportCompanyDatabase, parentArticleMovement, ReportOperationType, EntityCode, FormattedDocumentInfo, DocumentDate, CurrencyID, reportCurrency);
                }
                else
                {
                    // Component lines carry no article matrix, so AddArticleValues falls back to
                    // price group "A" for them.
                    AddArticleValues(reportCompanyDatabase, parentArticleMovement, ReportOperationType, EntityCode, FormattedDocumentInfo, DocumentDate, null, CurrencyID, reportCurrency);
                }
            }
        }

        /// <summary>
        /// Método responsável por agrupar as informações de cada artigo do documento de venda
        /// </summary>
        /// <param name="reportCompanyDatabase">Base de dados on estão persistidos os dados utilizados para alimentar o relatório</param>
        /// <param name="documentLine">Linha do documento de movimentação</param>
        /// <param name="ReportOperationType">Tipo de operação (+ | -)</param>
        /// <param name="EntityCode">Código da entidade do documento de movimentação</param>
        /// <param name="FormattedDocumentInfo">Nome do documento de movimentação</param>
        /// <param name="DocumentDate">Data do documento de movimentação</param>
        /// <param name="articleMatrixID">Matriz do artigo da linha do documento</param>
        /// <param name="currencyID">Moeda do documento de movimentação</param>
        /// <param name="chosenCurrency">Moeda pela qual os valores vão ser calculados no relatório</param>
        private void AddArticleValues(DorneTia.DorneTiaDataContext reportCompanyDatabase, cArticleMovement documentLine, String ReportOperationType, int EntityCode, String FormattedDocumentInfo, DateTime DocumentDate, int? articleMatrixID, int currencyID, DorneTia.Currency chosenCurrency)
        {
            // Stays null only until one of the two branches below assigns it; afterwards it always
            // points to the entry being accumulated.
            cArticleMovement foundArticleMovement = null;
            // Set only when a new entry is built, so that entry is appended once, after its first
            // amounts are applied.
            bool addToCache = false;
            // Entries are keyed by article code, not ID; when grouping by family is checked, the
            // same code under two families yields two separate entries.
            var matchingArticleMovements = listArticleMovements.Where(tsba => tsba.ArticleCode == documentLine.ArticleCode
                                                                          && (!cbGroupedByFamily.Checked ||
                                                                              tsba.FamilyCode == documentLine.FamilyCode));

            if (matchingArticleMovements.Any())
            {
                foundArticleMovement = matchingArticleMovements.First();
            }
            else
            {
                // Single throws if the article ID is missing or duplicated. The stock unit must
                // already be in dicUnitCache, otherwise the indexer throws KeyNotFoundException.
                DorneTia.Article article = CompanyDatabase.Articles.Single(a => a.ID == documentLine.ArticleID);
                DorneTia.Unit stockUnit = dicUnitCache[article.StockUnitID];
                // Default price group, replaced only when a matrix ID is given and that matrix
                // exists.
                string priceGroup = "A";
                if (articleMatrixID != null)
                {
                    var articleMatrixes = from am in reportCompanyDatabase.ArticleMatrixes
                                          where am.ID == articleMatrixID
                                          select am;

                    if (articleMatrixes.Any())
                    {
                        priceGroup = articleMatrixes.First().PriceGroup;
                    }
                }

                // Stays 0 when the article has no price info for this currency and price group.
                Decimal averageSalePrice = 0;
                var articlePriceInfo = bfArticle.GetArticlePriceInfo(documentLine.ArticleID, currencyID, priceGroup);
                if (articlePriceInfo != null)
                {
                    var currencyArticle = bfCurrency.GetCurrencyInfo(articlePriceInfo.CurrencyID);
                    // The price is stored in the article's own currency and converted to the
                    // report currency, using article rounding and the sale price type.
                    averageSalePrice = bfCalculation.ConvertCurrency(currencyArticle, articlePriceInfo.AverageSalePrice, chosenCurrency, eCurrencyRoundType.Article, eCurrencyPriceType.Sale);
                }
                addToCache = true;
                // Descriptive fields and the average sale price are copied only from the first
                // line seen for a key. Quantities and totals start at their defaults and are
                // filled by the sign logic below.
                foundArticleMovement = new cArticleMovement()
                {
                    ArticleID = documentLine.ArticleID,
                    ArticleCode = documentLine.ArticleCode,
                    ArticleDesignation = documentLine.ArticleDesignation,
                    FamilyCode = documentLine.FamilyCode,
                    FamilyDesignation = documentLine.FamilyDesignation,
                    SubFamilyCode = documentLine.SubFamilyCode,
                    SubFamilyDesignation = documentLine.SubFamilyDesignation,
                    SubSubFamilyCode = documentLine.SubSubFamilyCode,
                    SubSubFamilyDesignation = documentLine.SubSubFamilyDesignation,
                    BaseUnitCode = documentLine.BaseUnitCode,
                    BaseUnitDesignation = documentLine.BaseUnitDesignation,
                    Discount1 = documentLine.Discount1,
                    Discount2 = documentLine.Discount2,
                    EntityCode = EntityCode,
                    Document = FormattedDocumentInfo,
                    DocumentDate = DocumentDate.ToShortDateString(),
                    ArticleASP = averageSalePrice,
                    StockUnitCode = stockUnit.UnitCode,
                    StockUnitDesignation = stockUnit.Designation,
                    StockUnitAbsoluteValue = stockUnit.AbsoluteValue
                };
            }

            // Records the price per base unit, for example Total 50 over BaseQuantity 10 gives 5.
            // Lines with zero quantity add no price.
            if (documentLine.Quantity != 0)
            {
                foundArticleMovement.AddPrice(documentLine.Total / (decimal)documentLine.BaseQuantity);
            }

            // Any operation type other than "+" or "-" changes no totals, but a new entry is still
            // added to the list.
            if (ReportOperationType == "+")
            {
                foundArticleMovement.Quantity += documentLine.Quantity;
                foundArticleMovement.Total += documentLine.Total;
                foundArticleMovement.BaseQuantity += documentLine.BaseQuantity;
            }
            else if (ReportOperationType == "-")
            {
                foundArticleMovement.Quantity -= documentLine.Quantity;
                foundArticleMovement.Total -= documentLine.Total;
                foundArticleMovement.BaseQuantity -= documentLine.BaseQuantity;
            }

            // Recomputed from the running base quantity on every call. Example: BaseQuantity 24
            // with a stock unit absolute value of 12 gives 2 stock units.
            foundArticleMovement.StockUnitQuantity = foundArticleMovement.BaseQuantity / foundArticleMovement.StockUnitAbsoluteValue;

            if (addToCache)
            {
                // Existing entries are not added again, so each key appears only once in the list.
                listArticleMovements.Add(foundArticleMovement);
            }
        }
        /// <summary>
        /// Handles the page's button command. Only "Confirm" starts the report.
        /// </summary>
        private void wucButton_OnCommand(String command, String argument)
        {
            // The checks run in order and stop at the first failure, so later selections are not
            // validated once one fails.
            if (command == "Confirm" &&
                bfReports.SelectionIsValid(ddlDocumentType, cvDocumentTypes) &&
                bfReports.SelectionIsValid(ddlCurrencies, cvCurrencies) &&
                bfReports.SelectionIsValid(ddlShippingTypes, cvShippingTypes))
            {
                // Registers the progress box script so it runs when the page loads, with the
                // command text formatted into it.
                ScriptManager.RegisterStartupScript(this, this.GetType(), "ProgressBox",
                    String.Format(ProgressBox.GetMessageBoxProgressScript(this, ""), command), true);
                // The current request is stored on the page before the worker thread starts.
                PageRequest = this.Page.Request;
                Global.CallMethodInANewThread(ProcessReport);
            }
        }
    }
}
