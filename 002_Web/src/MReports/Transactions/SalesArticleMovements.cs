/*
 * Expands a composite article line of a sales document into the movements of its components for
 * the article movements report. The recursive method reads the child rows of a composition from
 * the report view and scales their quantities and totals by the parent's total quantity. It
 * narrows them by the page's article, family, sub-family and sub-sub-family ranges, then hands
 * each component to AddArticleValues and descends again for nested compositions.
 */
namespace Web.MReports.Transactions {
    using System;
    using System.Data;
    using System.Linq;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    using System.Linq.Expressions;
    using DorneTia;
    using MReports.Transactions;

    public partial class SalesArticleMovements : WebUIBasePage {

        /// <summary>
        /// The movement passed in must carry the DocumentDetailCompositionID of the parent
        /// composition, and the report context arguments are passed unchanged to every level.
        /// Recursion stops at rows whose type is not Composition, so its depth follows the nesting
        /// of compositions in the data.
        /// </summary>
        private void AddArticleValuesFromComponent(DorneTiaDataContext reportCompanyDatabase, cArticleMovement recordComposition, string ReportOperationType, int EntityCode, string FormattedDocumentInfo, DateTime DocumentDate) {

            // Para os registos da composição
            var queryCompositionValues = from vrcm in reportCompanyDatabase.ViewReportDocumentDetailCompositions
                                         where vrcm.ParentDocumentDetailCompositionID == recordComposition.DocumentDetailCompositionID
                                         select new cArticleMovement {
                                             // Each component's ID becomes the parent key for the
                                             // next level. Quantities are per unit of parent, so
                                             // they are multiplied by ParentTotalQuantity: a
                                             // component of 2 in a parent sold 3 times gives
                                             // Quantity 6, and with a UnitAbsoluteValue of 1000 a
                                             // BaseQuantity of 6000, while a TotalWithoutTaxes of
                                             // 1.50 gives a Total of 4.50. Component rows carry no
                                             // discounts.
                                             DocumentDetailCompositionID = vrcm.ID,
                                             ArticleDesignation = vrcm.ArticleDesignation,
                                             ArticleCode = vrcm.ArticleCode,
                                             ArticleType = (eArticleType)vrcm.ArticleType,
                                             FamilyCode = vrcm.FamilyCode,
                                             FamilyDesignation = vrcm.FamilyDesignation,
                                             SubFamilyCode = vrcm.SubFamilyCode == null ? 0 : vrcm.SubFamilyCode,
                                             SubFamilyDesignation = vrcm.SubFamilyDesignation == null ? "" : vrcm.SubFamilyDesignation,
                                             SubSubFamilyCode = vrcm.SubSubFamilyCode == null ? 0 : vrcm.SubSubFamilyCode,
                                             SubSubFamilyDesignation = vrcm.SubSubFamilyDesignation == null ? "" : vrcm.SubSubFamilyDesignation,
                                             UnitCode = vrcm.UnitCode == null ? "" : vrcm.UnitCode,
                                             Discount1 = 0,
                                             Discount2 = 0,
                                             Quantity = vrcm.Quantity * vrcm.ParentTotalQuantity,
                                             BaseQuantity = vrcm.Quantity * vrcm.ParentTotalQuantity * vrcm.UnitAbsoluteValue,
                                             Total = vrcm.TotalWithoutTaxes * (decimal)vrcm.ParentTotalQuantity,
                                             UnitaryPriceWithoutTaxesAfterDiscounts = vrcm.UnitaryPriceWithoutTaxes,
                                             IsComponent = true,
                                             IsDeleted = recordComposition.IsDeleted // Usa o mesmo valor da linha pai
                                         };


            // Each range filter is only added when its bounds differ from the defaults that mean
            // no limit. Composition rows always pass these filters, so a nested composition is
            // still expanded and its own components are filtered at the next level.
            if (articleFromCode != "" || articleToCode != "ZZZZZZZZZZZZZZZZZZZZZ")
                queryCompositionValues = queryCompositionValues.Where(dsc => dsc.ArticleType == eArticleType.Composition || (string.Compare(dsc.ArticleCode, articleFromCode) >= 0 && string.Compare(dsc.ArticleCode, articleToCode) <= 0));

            // Family, sub-family and sub-sub-family bounds are held as strings and converted to
            // integers inside the comparison.
            if (familyFromCode != "0" || familyToCode != "999999")
                queryCompositionValues = queryCompositionValues.Where(dsc => dsc.ArticleType == eArticleType.Composition || (dsc.FamilyCode >= Convert.ToInt32(familyFromCode) && dsc.FamilyCode <= Convert.ToInt32(familyToCode)));

            if (subFamilyFromCode != "0" || subFamilyToCode != "999999")
                queryCompositionValues = queryCompositionValues.Where(dsc => dsc.ArticleType == eArticleType.Composition || (dsc.SubFamilyCode >= Convert.ToInt32(subFamilyFromCode) && dsc.SubFamilyCode <= Convert.ToInt32(subFamilyToCode)));

            if (subSubFamilyFromCode != "0" || subSubFamilyToCode != "999999")
                queryCompositionValues = queryCompositionValues.Where(dsc => dsc.ArticleType == eArticleType.Composition || (dsc.SubSubFamilyCode >= Convert.ToInt32(subSubFamilyFromCode) && dsc.SubSubFamilyCode <= Convert.ToInt32(subSubFamilyToCode)));

            // Enumerating the query runs it against the company database, once for each
            // composition level reached.
            foreach(var compositionMovement in queryCompositionValues) {
                // Compositions recurse instead of being added themselves, while plain components
                // go to AddArticleValues with 0 and false as its last two arguments.
                if (compositionMovement.ArticleType == eArticleType.Composition)
                    AddArticleValuesFromComponent(reportCompanyDatabase, compositionMovement, ReportOperationType, EntityCode, FormattedDocumentInfo, DocumentDate);
                else
                    AddArticleValues(reportCompanyDatabase, compositionMovement, ReportOperationType, EntityCode, FormattedDocumentInfo, DocumentDate, 0, false);
            }
        }
    }
}
