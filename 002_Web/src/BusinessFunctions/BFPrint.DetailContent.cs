/*
 * Turns one document detail into rows of a report's detail list and, for kit articles, adds the
 * kit's printable components below it. AddDetailContentToReport picks the translated or short
 * designation and marks extras, holds and menu components with text prefixes. It then either folds
 * the line into a row already in the list (a family header, a request row or a row with the same
 * article and unit price) or builds a full row with taxes, batches, serial numbers, prices and
 * quantities. Rows go into the list passed by reference, so earlier calls decide what later ones
 * merge into. AddComponentsToReport appends after the kit's rows.
 */
using Microsoft.VisualBasic;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Net.Http;
using System.Web;
using System.Web.Compilation;
using System.Web.Http;
using static Web.BusinessFunctions.BFPrint;

namespace Web.BusinessFunctions
{
    public partial class BFPrint
    {

        /// <summary>
        /// Appends rows for one detail to listReportDocumentDetails and reads the rows already
        /// there to choose prefixes and merge targets. hasExtrasAndHolds true turns off family
        /// grouping and all merging, and marks the rows it builds as not groupable. useSeparators
        /// true turns off merging only for request reports. reportArticleDesignationMaxCharacters
        /// of zero keeps the designation on one row; any other value wraps it over several rows.
        /// </summary>
        private void AddDetailContentToReport(BFDocument bfDoc, BFArticle bfArticle, cGenerateAndPrintReportOptions options, bool hasFBLicensed, bool hasLicensedStockControlExistencesAndInventory, DorneTia.Currency DocumentCurrency, DorneTia.Currency FormatCurrency, int reportArticleDesignationMaxCharacters, cDetailContent detailContent, bool hasExtrasAndHolds, ref List<cReportDocumentDetail> listReportDocumentDetails, bool useSeparators)
        {
            // The line total in the header's tax mode: with taxes when prices include tax, else
            // without. It feeds the family header total and the printed Total, and the
            // before-discount total follows the same choice.
            decimal ArticleTotal = new decimal();
            decimal ArticleTotalBeforeDiscounts = new decimal();
            if (options.DocumentHeader.PricesIncludeTax)
            {
                ArticleTotal = detailContent.DocumentDetail.TotalWithTaxes;
                ArticleTotalBeforeDiscounts = detailContent.DocumentDetail.TotalWithTaxesBeforeDiscounts;
            }
            else
            {
                ArticleTotal = detailContent.DocumentDetail.TotalWithoutTaxes;
                ArticleTotalBeforeDiscounts = detailContent.DocumentDetail.TotalWithoutTaxesBeforeDiscounts;
            }
            // Prefixes go in front of the printed code and designation text. The code prefix
            // changes only under family grouping. ArticleDescriptives stays empty except for
            // volume articles on request and request-cancellation reports.
            string ArticleCodePrefix = "";
            string ArticleDesignationPrefix = "";
            string ArticleDescriptives = "";
            // Set to false when this detail is folded into a row already in the list. When false,
            // no row is built for the detail and its kit components are not added.
            bool printArticleOnReport = true;

            // Start from the detail's own texts; a translation below may replace them.
            string ArticleDesignation = detailContent.DocumentDetail.Designation;
            string ArticleShortDesignation = detailContent.DocumentDetail.ShortDesignation;

            // Translations apply only when the header names an idiom and the report is a POS or
            // retail document. Every other report type prints the detail's stored designations.
            if (options.DocumentHeader.IdiomID != null)
            {
                if (options.ReportType == ReportTools.eReportType.POSDocuments || options.ReportType == ReportTools.eReportType.RetailDocuments)
                {
                    // SingleOrDefault gives null when the article has no translation for this
                    // idiom, and throws if more than one record matches.
                    DorneTia.ArticleIdiom ai = CompanyDatabase.ArticleIdioms
                                                       .Where(ai1 => ai1.IdiomID == options.DocumentHeader.IdiomID && ai1.ArticleID == detailContent.DocumentDetail.ArticleID)
                                                       .SingleOrDefault();

                    if (ai != null)
                    {
                        // Each translated field replaces the original only when it has text, so a
                        // translation with an empty designation keeps the detail's designation.
                        if (!String.IsNullOrEmpty(ai.Designation))
                        {
                            ArticleDesignation = ai.Designation;
                        }

                        if (!String.IsNullOrEmpty(ai.ShortDesignation))
                        {
                            ArticleShortDesignation = ai.ShortDesignation;
                            // On POS headers the translated short designation also becomes the
                            // main designation, so both texts print the same words.
                            if (options.DocumentHeader.IsPOS)
                            {
                                ArticleDesignation = ai.ShortDesignation;
                            }
                        }
                    }
                }
            }

            // The short designation falls back to the full one, so later steps can use it as is.
            // For example, a detail with designation Water 1L and no short text prints Water 1L in
            // both places.
            if (String.IsNullOrEmpty(ArticleShortDesignation))
            {
                ArticleShortDesignation = ArticleDesignation;
            }

            // InternalType is stored as an int and cast to the enum here. Only Extra, Hold and
            // MenuComponent get a designation prefix; every other type keeps an empty one.
            switch ((eDocumentDetailInternalType)(detailContent.DocumentDetail.InternalType))
            {
                case eDocumentDetailInternalType.Extra:

                    if (listReportDocumentDetails.Any())
                    {
                        // The filter keeps only standard, menu article and menu component rows and
                        // leaves out extras and holds, so the check looks past them. A run of
                        // several extras after one menu component all get the deeper indent, not
                        // just the first.
                        var listVisibleReportDocumentDetails = listReportDocumentDetails.Where(d => (int)d.InternalType == (int)eDocumentDetailInternalType.Standard || d.InternalType == eDocumentDetailInternalType.MenuArticle || d.InternalType == eDocumentDetailInternalType.MenuComponent);

                        if (listVisibleReportDocumentDetails.Any() && listVisibleReportDocumentDetails.Last().InternalType == eDocumentDetailInternalType.MenuComponent)
                        {
                            ArticleDesignationPrefix += "   ";
                        }
                    }

                    // Resulting prefixes: ++ with a trailing space after a standard or menu
                    // article row, and three spaces then ++ after a menu component row.
                    ArticleDesignationPrefix += "++ ";
                    break;

                case eDocumentDetailInternalType.Hold:

                    // Holds follow the same rule as extras, with -- as the marker. For example, a
                    // hold right after a menu component gets three spaces then --.
                    if (listReportDocumentDetails.Any())
                    {
                        var listVisibleReportDocumentDetails = listReportDocumentDetails.Where(d => (int)d.InternalType == (int)eDocumentDetailInternalType.Standard || d.InternalType == eDocumentDetailInternalType.MenuArticle || d.InternalType == eDocumentDetailInternalType.MenuComponent);

                        if (listVisibleReportDocumentDetails.Any() && listVisibleReportDocumentDetails.Last().InternalType == eDocumentDetailInternalType.MenuComponent)
                        {
                            ArticleDesignationPrefix += "   ";
                        }
                    }

                    ArticleDesignationPrefix += "-- ";
                    break;

                case eDocumentDetailInternalType.MenuComponent:
                    // Menu components get the same three-space indent given to extras and holds
                    // that follow them. Their markers therefore start in the same column as the
                    // component's name.
                    ArticleDesignationPrefix += "   ";
                    break;
            }

            // Family grouping and all merging apply only to standard lines, and only when
            // hasExtrasAndHolds is false. Extras, holds and menu lines skip this block and keep
            // printArticleOnReport true.
            if (!hasExtrasAndHolds && detailContent.DocumentDetail.InternalType == (int)eDocumentDetailInternalType.Standard)
            {
                // With a template grouped by families, the report lists one header row per family
                // that carries the family total. Article rows are not built, because the
                // row-building step further down skips family-grouped templates.
                if (options.Template.ReportTemplate != null && options.Template.ReportTemplate.GroupedByFamilies)
                {
                    ArticleCodePrefix = "  " + ArticleCodePrefix;
                    ArticleDesignationPrefix = "  " + ArticleDesignationPrefix;

                    // Looks up this family's header row. SingleOrDefault would throw if two header
                    // rows shared a FamilyID; this method creates a header only when none is
                    // found.
                    cReportDocumentDetail reportDocumentDetail = listReportDocumentDetails.Where(rdd => rdd.IsFamily && rdd.FamilyID == detailContent.DocumentDetail.FamilyID).SingleOrDefault();

                    if (reportDocumentDetail == null)
                    {
                        // The first article of a family creates its header. The header takes that
                        // article's ID, location and totals as they are. Total is overwritten
                        // below once FamilyTotal has been updated.
                        reportDocumentDetail = new cReportDocumentDetail
                        {
                            ArticleCode = detailContent.DocumentDetail.Family.FamilyCode.ToString(),
                            ArticleDesignation = detailContent.DocumentDetail.Family.Designation,
                            ArticleDesignationWithExtraContent = detailContent.DocumentDetail.Family.Designation,
                            ArticleLongDesignationWithExtraContent = detailContent.DocumentDetail.Family.Designation,
                            ArticleShortDesignationWithExtraContent = detailContent.DocumentDetail.Family.Designation,
                            ArticleShortDesignation = detailContent.DocumentDetail.Family.Designation,
                            Total = Global.GetFormatedValue(FormatCurrency, ArticleTotal, DocumentCurrency.ArticleDecimals),
                            IsDescriptive = false.ToString(),
                            IsTare = false.ToString(),
                            FamilyCode = detailContent.DocumentDetail.Family.FamilyCode.ToString(),
                            FamilyDesignation = detailContent.DocumentDetail.Family.Designation,
                            FamilyID = detailContent.DocumentDetail.FamilyID,
                            IsFamily = true,
                            TotalWithoutTaxes = Global.GetFormatedValue(FormatCurrency, detailContent.DocumentDetail.TotalWithoutTaxes, DocumentCurrency.ArticleDecimals),
                            TotalWithTaxes = Global.GetFormatedValue(FormatCurrency, detailContent.DocumentDetail.TotalWithTaxes, DocumentCurrency.ArticleDecimals),
                            ArticleID = detailContent.DocumentDetail.ArticleID,
                            TotalBeforeDiscounts = Global.GetFormatedValue(FormatCurrency, ArticleTotalBeforeDiscounts, DocumentCurrency.ArticleDecimals),
                            TotalWithoutTaxesBeforeDiscounts = Global.GetFormatedValue(FormatCurrency, detailContent.DocumentDetail.TotalWithoutTaxesBeforeDiscounts, DocumentCurrency.ArticleDecimals),
                            TotalWithTaxesBeforeDiscounts = Global.GetFormatedValue(FormatCurrency, detailContent.DocumentDetail.TotalWithTaxesBeforeDiscounts, DocumentCurrency.ArticleDecimals),
                            ArticleLocation = detailContent.ArticleLocation
                        };

                        // Added where the family's first article arrives, so families appear in
                        // the order their first article is processed.
                        listReportDocumentDetails.Add(reportDocumentDetail);
                    }
                    else
                    {
                        // Later articles of a known family only add to its header total. The flag
                        // stays true for a family's first article, which lets that article's kit
                        // components be appended after the header.
                        printArticleOnReport = false;
                    }

                    // Descriptive lines add nothing to the family total, and tare lines subtract.
                    // For example, lines of 10.00 and 5.00 followed by a tare of 2.00 move
                    // FamilyTotal up by 15.00 and then down by 2.00.
                    if (!(detailContent.DocumentDetail.IsDescriptive))
                    {
                        if (detailContent.DocumentDetail.IsTare)
                        {
                            reportDocumentDetail.FamilyTotal -= ArticleTotal;
                        }
                        else
                        {
                            reportDocumentDetail.FamilyTotal += ArticleTotal;
                        }

                        // Total is formatted again from FamilyTotal after each change, so the
                        // header shows the running sum in the document's article decimals.
                        reportDocumentDetail.Total = Global.GetFormatedValue(FormatCurrency, reportDocumentDetail.FamilyTotal, DocumentCurrency.ArticleDecimals);
                    }
                }

                // Merging repeated lines needs the FB license and applies only to non-descriptive
                // articles whose unit type is volume.
                if (hasFBLicensed)
                {
                    if (!(detailContent.DocumentDetail.IsDescriptive))
                    {
                        if (detailContent.Article.UnitType == (int)eUnitType.Volume)
                        {
                            // Descriptives are read only for request and request-cancellation
                            // reports. They become part of the request match key below and are
                            // stored on the row built later, so lines with different descriptives
                            // stay on separate rows.
                            if (new[] { ReportTools.eReportType.Request, ReportTools.eReportType.RequestCancelation }.Contains(options.ReportType))
                            {
                                ArticleDescriptives = bfDoc.GetFormatedDocumentDetailDescriptives(detailContent.DocumentDetail.ID, detailContent.DocumentDetail.ArticleID);
                            }

                            if (new[] { ReportTools.eReportType.Request, ReportTools.eReportType.RequestCancelation, ReportTools.eReportType.RequestTransfer }.Contains(options.ReportType))
                            {
                                // When separators are on, request lines are not merged, and each
                                // detail goes on to get its own row.
                                if (!useSeparators)
                                {
                                    // The preparation center's print type overrides the service
                                    // zone's when it has one. The same choice is made again
                                    // further down, where per-line values are blanked.
                                    byte RequestPrintType = options.DocumentServiceZone.RequestPrintType;

                                    if (options.PreparationCenter != null)
                                    {
                                        if (options.PreparationCenter.RequestPrintType != null)
                                        {
                                            RequestPrintType = options.PreparationCenter.RequestPrintType.Value;
                                        }
                                    }

                                    // Only the two total-grouped print types merge lines, and this
                                    // code treats them the same.
                                    if (RequestPrintType == (int)eRequestPrintType.TotalGroupedUsingDefaultOrder || RequestPrintType == (int)eRequestPrintType.TotalGroupedUsingFamilyOrder)
                                    {
                                        // A match needs the same article, descriptives, remarks
                                        // and internal type, on a row whose CanBeGrouped is true;
                                        // FirstOrDefault takes the earliest such row. Wrapped
                                        // continuation rows, kit component rows and rows built
                                        // with extras and holds have CanBeGrouped false, so they
                                        // are never matched.
                                        cReportDocumentDetail reportDocumentDetail = listReportDocumentDetails.Where(rdd => rdd.ArticleID == detailContent.DocumentDetail.ArticleID && rdd.ArticleDescriptives == ArticleDescriptives && rdd.Remarks == detailContent.DocumentDetail.Remarks && (int)rdd.InternalType == detailContent.DocumentDetail.InternalType && (bool)rdd.CanBeGrouped).FirstOrDefault();

                                        if (reportDocumentDetail != null)
                                        {
                                            if (!(detailContent.DocumentDetail.IsTare))
                                            {
                                                reportDocumentDetail.Quantity = Global.GetFormatedValue(FormatCurrency, Convert.ToDouble(reportDocumentDetail.Quantity) + detailContent.DocumentDetail.Quantity, generalConfiguration.QuantityNumberOfDecimals);
                                                reportDocumentDetail.QuantityX = Global.GetFormatedValue(FormatCurrency, Convert.ToDouble(reportDocumentDetail.QuantityX) + detailContent.DocumentDetail.QuantityX, generalConfiguration.QuantityNumberOfDecimals);
                                                reportDocumentDetail.QuantityY = Global.GetFormatedValue(FormatCurrency, Convert.ToDouble(reportDocumentDetail.QuantityY) + detailContent.DocumentDetail.QuantityY, generalConfiguration.QuantityNumberOfDecimals);
                                                reportDocumentDetail.QuantityZ = Global.GetFormatedValue(FormatCurrency, Convert.ToDouble(reportDocumentDetail.QuantityZ) + detailContent.DocumentDetail.QuantityZ, generalConfiguration.QuantityNumberOfDecimals);
                                            }
                                            else
                                            {
                                                // Tare lines subtract their quantities instead. For
                                                // example, a row at 3 that takes in a tare of 1
                                                // shows 2.
                                                reportDocumentDetail.Quantity = Global.GetFormatedValue(FormatCurrency, Convert.ToDouble(reportDocumentDetail.Quantity) - detailContent.DocumentDetail.Quantity, generalConfiguration.QuantityNumberOfDecimals);
                                                reportDocumentDetail.QuantityX = Global.GetFormatedValue(FormatCurrency, Convert.ToDouble(reportDocumentDetail.QuantityX) - detailContent.DocumentDetail.QuantityX, generalConfiguration.QuantityNumberOfDecimals);
                                                reportDocumentDetail.QuantityY = Global.GetFormatedValue(FormatCurrency, Convert.ToDouble(reportDocumentDetail.QuantityY) - detailContent.DocumentDetail.QuantityY, generalConfiguration.QuantityNumberOfDecimals);
                                                reportDocumentDetail.QuantityZ = Global.GetFormatedValue(FormatCurrency, Convert.ToDouble(reportDocumentDetail.QuantityZ) - detailContent.DocumentDetail.QuantityZ, generalConfiguration.QuantityNumberOfDecimals);
                                            }

                                            // The line now lives inside the earlier row, so it
                                            // gets no row of its own and its kit components are
                                            // not added.
                                            printArticleOnReport = false;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Non-request documents merge lines only when the service zone
                                // groups by quantities and prices, in either order.
                                if (options.ServiceZone.BillAndDocumentsPrintType == (int)eBillAndDocumentsPrintType.GroupedByQuantitiesAndPricesUsingDefaultOrder || options.ServiceZone.BillAndDocumentsPrintType == (int)eBillAndDocumentsPrintType.GroupedByQuantitiesAndPricesSortedByFamily)
                                {
                                    // The unit price before discounts in the header's tax mode.
                                    // The row-building step formats this same value into
                                    // UnitaryPrice.
                                    decimal DocumentDetailUnitaryPrice = new decimal();

                                    if (options.DocumentHeader.PricesIncludeTax)
                                    {
                                        DocumentDetailUnitaryPrice = detailContent.DocumentDetail.UnitaryPriceWithTaxesBeforeDiscounts;
                                    }
                                    else
                                    {
                                        DocumentDetailUnitaryPrice = detailContent.DocumentDetail.UnitaryPriceWithoutTaxesBeforeDiscounts;
                                    }

                                    // Rounded to the currency's article decimals so it can equal a
                                    // price parsed back from a stored row. For example, 1.499 with
                                    // two decimals becomes 1.50.
                                    DocumentDetailUnitaryPrice = Math.Round(DocumentDetailUnitaryPrice, DocumentCurrency.ArticleDecimals);

                                    // A match needs the same article, the same rounded unit price
                                    // and the same internal type, on a row whose CanBeGrouped is
                                    // true. Rows with an empty UnitaryPrice, such as descriptive
                                    // rows, compare as zero. Convert.ToDecimal parses the stored
                                    // text using the current culture.
                                    cReportDocumentDetail reportDocumentDetail = listReportDocumentDetails.Where(rdd => rdd.ArticleID == detailContent.DocumentDetail.ArticleID && (String.IsNullOrEmpty(rdd.UnitaryPrice) ? decimal.Zero : Convert.ToDecimal(rdd.UnitaryPrice)) == DocumentDetailUnitaryPrice && (int)rdd.InternalType == detailContent.DocumentDetail.InternalType && (bool)rdd.CanBeGrouped).FirstOrDefault();

                                    if (reportDocumentDetail != null)
                                    {
                                        // Quantities merge the same way as in the request case:
                                        // normal lines add and tare lines subtract.
                                        if (!(detailContent.DocumentDetail.IsTare))
                                        {
                                            reportDocumentDetail.Quantity = Global.GetFormatedValue(FormatCurrency, Convert.ToDouble(reportDocumentDetail.Quantity) + detailContent.DocumentDetail.Quantity, generalConfiguration.QuantityNumberOfDecimals);
                                            reportDocumentDetail.QuantityX = Global.GetFormatedValue(FormatCurrency, Convert.ToDouble(reportDocumentDetail.QuantityX) + detailContent.DocumentDetail.QuantityX, generalConfiguration.QuantityNumberOfDecimals);
                                            reportDocumentDetail.QuantityY = Global.GetFormatedValue(FormatCurrency, Convert.ToDouble(reportDocumentDetail.QuantityY) + detailContent.DocumentDetail.QuantityY, generalConfiguration.QuantityNumberOfDecimals);
                                            reportDocumentDetail.QuantityZ = Global.GetFormatedValue(FormatCurrency, Convert.ToDouble(reportDocumentDetail.QuantityZ) + detailContent.DocumentDetail.QuantityZ, generalConfiguration.QuantityNumberOfDecimals);
                                        }
                                        else
                                        {
                                            reportDocumentDetail.Quantity = Global.GetFormatedValue(FormatCurrency, Convert.ToDouble(reportDocumentDetail.Quantity) - detailContent.DocumentDetail.Quantity, generalConfiguration.QuantityNumberOfDecimals);
                                            reportDocumentDetail.QuantityX = Global.GetFormatedValue(FormatCurrency, Convert.ToDouble(reportDocumentDetail.QuantityX) - detailContent.DocumentDetail.QuantityX, generalConfiguration.QuantityNumberOfDecimals);
                                            reportDocumentDetail.QuantityY = Global.GetFormatedValue(FormatCurrency, Convert.ToDouble(reportDocumentDetail.QuantityY) - detailContent.DocumentDetail.QuantityY, generalConfiguration.QuantityNumberOfDecimals);
                                            reportDocumentDetail.QuantityZ = Global.GetFormatedValue(FormatCurrency, Convert.ToDouble(reportDocumentDetail.QuantityZ) - detailContent.DocumentDetail.QuantityZ, generalConfiguration.QuantityNumberOfDecimals);
                                        }

                                        // Both tax variants of the total are parsed back from
                                        // their formatted text, changed by this line's amount
                                        // (negated for tare) and formatted again. For example, a
                                        // row with TotalWithTaxes 3.00 that takes in a line of
                                        // 1.50 shows 4.50; a tare of 1.50 would leave 1.50.
                                        reportDocumentDetail.TotalWithoutTaxes = Global.GetFormatedValue(FormatCurrency, Global.GetDecimalFromApplyedNumberFormat(FormatCurrency, reportDocumentDetail.TotalWithoutTaxes) + (detailContent.DocumentDetail.IsTare ? -detailContent.DocumentDetail.TotalWithoutTaxes : detailContent.DocumentDetail.TotalWithoutTaxes), DocumentCurrency.ArticleDecimals);
                                        reportDocumentDetail.TotalWithTaxes = Global.GetFormatedValue(FormatCurrency, Global.GetDecimalFromApplyedNumberFormat(FormatCurrency, reportDocumentDetail.TotalWithTaxes) + (detailContent.DocumentDetail.IsTare ? -detailContent.DocumentDetail.TotalWithTaxes : detailContent.DocumentDetail.TotalWithTaxes), DocumentCurrency.ArticleDecimals);
                                        // Total copies whichever variant matches the header's tax
                                        // mode, so it stays in step with the two values just
                                        // updated.
                                        reportDocumentDetail.Total = options.DocumentHeader.PricesIncludeTax ? reportDocumentDetail.TotalWithTaxes : reportDocumentDetail.TotalWithoutTaxes;

                                        // The before-discount totals use the same parse, add and
                                        // format steps. TotalBeforeDiscounts then copies the
                                        // variant for the header's tax mode.
                                        reportDocumentDetail.TotalWithoutTaxesBeforeDiscounts = Global.GetFormatedValue(FormatCurrency, Global.GetDecimalFromApplyedNumberFormat(FormatCurrency, reportDocumentDetail.TotalWithoutTaxesBeforeDiscounts) + (detailContent.DocumentDetail.IsTare ? -detailContent.DocumentDetail.TotalWithoutTaxesBeforeDiscounts : detailContent.DocumentDetail.TotalWithoutTaxesBeforeDiscounts), DocumentCurrency.ArticleDecimals);
                                        reportDocumentDetail.TotalWithTaxesBeforeDiscounts = Global.GetFormatedValue(FormatCurrency, Global.GetDecimalFromApplyedNumberFormat(FormatCurrency, reportDocumentDetail.TotalWithTaxesBeforeDiscounts) + (detailContent.DocumentDetail.IsTare ? -detailContent.DocumentDetail.TotalWithTaxesBeforeDiscounts : detailContent.DocumentDetail.TotalWithTaxesBeforeDiscounts), DocumentCurrency.ArticleDecimals);
                                        reportDocumentDetail.TotalBeforeDiscounts = options.DocumentHeader.PricesIncludeTax ? reportDocumentDetail.TotalWithTaxesBeforeDiscounts : reportDocumentDetail.TotalWithoutTaxesBeforeDiscounts;

                                        // The line is absorbed, so no row of its own is built.
                                        printArticleOnReport = false;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Builds this detail's own row only if no merge or family header took the line.
            if (printArticleOnReport)
            {
                // Family-grouped templates print only family header rows, so detail rows are built
                // only when that option is off or there is no template.
                if (options.Template.ReportTemplate == null || !(options.Template.ReportTemplate.GroupedByFamilies))
                {
                    cDetailBatchesInformation DetailBatchesInformation;
                    // Collects the detail's batches into DetailBatchesInformation, with an empty
                    // prefix and a line break between entries.
                    GetDocumentDetailBatches((eShouldDoStockControl)(detailContent.Article.ShouldDoStockControl), detailContent.DocumentDetail.DocumentDetailBatches, "", Environment.NewLine, out DetailBatchesInformation);

                    // Serial numbers are taken in ID order and joined with line breaks.
                    string SerialNumbers = bfArticle.GetFormatedSerialNumbers(detailContent.Article.TypeOfSerialNumber, detailContent.DocumentDetail.DocumentDetailSerialNumbers.OrderBy(ddsn => ddsn.ID).Select(ddsn => ddsn.SerialNumber).ToList(), "", Environment.NewLine, "");

                    // Six tax texts are built: short identification letters and detailed
                    // information, each for applied, reverted and exempted taxes. Each one reads
                    // the matching tax summary list held by the class.
                    string Taxes = GetPrintDocumentDetailTaxes(detailContent.DocumentDetail, ListAppliedTaxesSummary, eTaxBehavior.Applied, eDetailTaxContent.IdentificationLetters);
                    string TaxesDetailed = GetPrintDocumentDetailTaxes(detailContent.DocumentDetail, ListAppliedTaxesSummary, eTaxBehavior.Applied, eDetailTaxContent.DetailedInformation);
                    string RevertedTaxes = GetPrintDocumentDetailTaxes(detailContent.DocumentDetail, ListRevertedTaxesSummary, eTaxBehavior.Reverted, eDetailTaxContent.IdentificationLetters);
                    string RevertedTaxesDetailed = GetPrintDocumentDetailTaxes(detailContent.DocumentDetail, ListRevertedTaxesSummary, eTaxBehavior.Reverted, eDetailTaxContent.DetailedInformation);
                    string ExemptedTaxes = GetPrintDocumentDetailTaxes(detailContent.DocumentDetail, ListExemptedTaxesSummary, eTaxBehavior.Exempted, eDetailTaxContent.IdentificationLetters);
                    string ExemptedTaxesDetailed = GetPrintDocumentDetailTaxes(detailContent.DocumentDetail, ListExemptedTaxesSummary, eTaxBehavior.Exempted, eDetailTaxContent.DetailedInformation);
                    // The four totals are formatted with the document's article decimals. They may
                    // be blanked further down for total-grouped request rows.
                    string TotalWithoutTaxes = Global.GetFormatedValue(FormatCurrency, detailContent.DocumentDetail.TotalWithoutTaxes, DocumentCurrency.ArticleDecimals);
                    string TotalWithTaxes = Global.GetFormatedValue(FormatCurrency, detailContent.DocumentDetail.TotalWithTaxes, DocumentCurrency.ArticleDecimals);
                    string TotalWithoutTaxesBeforeDiscounts = Global.GetFormatedValue(FormatCurrency, detailContent.DocumentDetail.TotalWithoutTaxesBeforeDiscounts, DocumentCurrency.ArticleDecimals);
                    string TotalWithTaxesBeforeDiscounts = Global.GetFormatedValue(FormatCurrency, detailContent.DocumentDetail.TotalWithTaxesBeforeDiscounts, DocumentCurrency.ArticleDecimals);
                    // Barcode IDs are joined with commas and no spaces.
                    string ArticleBarCodes = String.Join(",", detailContent.Article.ArticleBarCodes.Select(ab => ab.BarcodeID).ToArray());
                    string ArticleMatrixCodes = "";
                    string ArticleMatrixDesignations = "";

                    // Matrix texts are filled only for matrix articles whose detail names a matrix
                    // entry. Both are set together, and only when the attribute designation is not
                    // empty; otherwise both stay empty.
                    if (detailContent.Article.ArticleType == (int)eArticleType.Matrix && detailContent.DocumentDetail.ArticleMatrixID != null)
                    {
                        string articleMatrixTypeFabricsDesignation;
                        string articleMatrixDesignation = bfArticle.GetMatrixAttributesDesignation(detailContent.DocumentDetail.ArticleMatrixID.Value, out articleMatrixTypeFabricsDesignation);

                        if (!String.IsNullOrEmpty(articleMatrixDesignation))
                        {
                            ArticleMatrixCodes = String.Format("{0}", articleMatrixTypeFabricsDesignation);
                            ArticleMatrixDesignations = String.Format("{0}", articleMatrixDesignation);
                        }
                    }

                    string ArticleIssueNumber = "";

                    if (detailContent.DocumentDetail.ArticleIssueNumberID != null)
                    {
                        // An issue number ID that has no matching record leaves ArticleIssueNumber
                        // empty.
                        DorneTia.ArticleIssueNumber articleIssueNumber = CompanyDatabase.ArticleIssueNumbers.Where(ain => ain.ID == detailContent.DocumentDetail.ArticleIssueNumberID).FirstOrDefault();

                        if (articleIssueNumber != null)
                        {
                            ArticleIssueNumber = articleIssueNumber.IssueNumber;
                        }
                    }

                    // In total-grouped request printing, rows can take in other lines' quantities
                    // only. So batches, serials, matrix texts, taxes and the four tax-mode totals
                    // are cleared. This check does not look at useSeparators or the unit type, so
                    // it covers every non-descriptive line of such a report.
                    if (hasFBLicensed)
                    {
                        if (!(detailContent.DocumentDetail.IsDescriptive))
                        {
                            if (new[] { ReportTools.eReportType.Request, ReportTools.eReportType.RequestCancelation, ReportTools.eReportType.RequestTransfer }.Contains(options.ReportType))
                            {
                                byte RequestPrintType = options.DocumentServiceZone.RequestPrintType;

                                if (options.PreparationCenter != null)
                                {
                                    if (options.PreparationCenter.RequestPrintType != null)
                                    {
                                        RequestPrintType = options.PreparationCenter.RequestPrintType.Value;
                                    }
                                }

                                if (RequestPrintType == (int)eRequestPrintType.TotalGroupedUsingDefaultOrder || RequestPrintType == (int)eRequestPrintType.TotalGroupedUsingFamilyOrder)
                                {
                                    DetailBatchesInformation.Clear();
                                    SerialNumbers = "";
                                    ArticleMatrixCodes = "";
                                    ArticleMatrixDesignations = "";
                                    Taxes = "";
                                    TaxesDetailed = "";
                                    RevertedTaxes = "";
                                    RevertedTaxesDetailed = "";
                                    ExemptedTaxes = "";
                                    ExemptedTaxesDetailed = "";
                                    TotalWithoutTaxes = "";
                                    TotalWithTaxes = "";
                                    TotalWithoutTaxesBeforeDiscounts = "";
                                    TotalWithTaxesBeforeDiscounts = "";
                                }
                            }
                        }
                    }

                    // The base text for the description: the full designation, or the short one on
                    // POS headers. It feeds ArticleDesignationWithExtraContent.
                    string ArticleDescription = ArticleDesignation;

                    if (options.DocumentHeader.IsPOS)
                    {
                        ArticleDescription = ArticleShortDesignation;
                    }

                    // Returns legal text for the line and gives the exemption reason and its extra
                    // text through the out parameters; all three are stored on the row.
                    string LegalInformation = GetDocumentDetailLegalInformation(options.DocumentHeader, detailContent.DocumentDetail, out string TaxExemptionReasonDesignation, out string TaxExemptionReasonExtraInformation);

                    // The three WithExtraContent fields run the same helper on different base
                    // texts: the description chosen above, the full designation and the short
                    // designation. Every designation field gets the type prefix, and ArticleCode
                    // gets the code prefix. CanBeGrouped is false whenever hasExtrasAndHolds is
                    // true, so those rows never take in merges.
                    var reportDocumentDetail = new cReportDocumentDetail()
                    {
                        ArticleID = detailContent.DocumentDetail.ArticleID,
                        ArticleCode = String.Format("{0}{1}", ArticleCodePrefix, detailContent.Article.ArticleCode),
                        ArticleDesignation = String.Format("{0}{1}", ArticleDesignationPrefix, ArticleDesignation),
                        ArticleDesignationWithExtraContent = String.Format("{0}{1}", ArticleDesignationPrefix, GetDocumentDetailDesignationExtraContent(options.Resource, options.DocumentHeader, detailContent.DocumentDetail, ArticleDescription, detailContent.Article, detailContent.DocumentDetail.ArticleMatrixID, options.Template.ReportTemplate, options.ReportType, bfDoc, bfArticle)),
                        ArticleLongDesignationWithExtraContent = String.Format("{0}{1}", ArticleDesignationPrefix, GetDocumentDetailDesignationExtraContent(options.Resource, options.DocumentHeader, detailContent.DocumentDetail, ArticleDesignation, detailContent.Article, detailContent.DocumentDetail.ArticleMatrixID, options.Template.ReportTemplate, options.ReportType, bfDoc, bfArticle)),
                        ArticleShortDesignationWithExtraContent = String.Format("{0}{1}", ArticleDesignationPrefix, GetDocumentDetailDesignationExtraContent(options.Resource, options.DocumentHeader, detailContent.DocumentDetail, ArticleShortDesignation, detailContent.Article, detailContent.DocumentDetail.ArticleMatrixID, options.Template.ReportTemplate, options.ReportType, bfDoc, bfArticle)),
                        ArticleShortDesignation = String.Format("{0}{1}", ArticleDesignationPrefix, ArticleShortDesignation),
                        LegalInformation = LegalInformation,
                        TaxExemptionReasonDesignation = TaxExemptionReasonDesignation,
                        TaxExemptionReasonExtraInformation = TaxExemptionReasonExtraInformation,
                        Allergenics = bfArticle.GetArticleAllergenicsDesignation(detailContent.DocumentDetail.ArticleID),
                        BatchesInformation = DetailBatchesInformation,
                        SerialNumbers = SerialNumbers,
                        Remarks = GetDocumentDetailRemarks(detailContent.Article, detailContent.DocumentDetail, ""),
                        IsDescriptive = detailContent.DocumentDetail.IsDescriptive.ToString(),
                        IsTare = detailContent.DocumentDetail.IsTare.ToString(),
                        FamilyCode = detailContent.DocumentDetail.Family.FamilyCode.ToString(),
                        FamilyDesignation = detailContent.DocumentDetail.Family.Designation,
                        FamilyID = detailContent.DocumentDetail.FamilyID,
                        IsFamily = false,
                        ArticleDescriptives = ArticleDescriptives,
                        InternalType = (eDocumentDetailInternalType)detailContent.DocumentDetail.InternalType,
                        CanBeGrouped = !(hasExtrasAndHolds),
                        ArticleLocation = detailContent.ArticleLocation,
                        UserAccountLogin = "",
                        UserAccountName = "",
                    };

                    // User login and name start empty. They are filled only when the request names
                    // a user account that is found.
                    if (detailContent.RequestUserAccountID != null)
                    {
                        DorneTia.UserAccount userAccount = new BFUser(CompanyDatabase).GetUserAccountInfo(detailContent.RequestUserAccountID.Value);

                        if (userAccount != null)
                        {
                            reportDocumentDetail.UserAccountLogin = userAccount.UserLogin;
                            reportDocumentDetail.UserAccountName = userAccount.UserName;
                        }
                    }

                    // By default the entity article code is the printed article code. For customer
                    // documents, GetEntityArticleCode gets this code as its fallback.
                    reportDocumentDetail.EntityArticleCode = reportDocumentDetail.ArticleCode;

                    // Only customer documents that have an entity look up a code specific to that
                    // customer.
                    if (options.DocumentHeader.EntityType == (int)eEntityType.Customer)
                    {
                        if (options.DocumentHeader.EntityID != null)
                        {
                            reportDocumentDetail.EntityArticleCode = GetEntityArticleCode(options.DocumentHeader.EntityID.Value, detailContent.DocumentDetail.ArticleID, reportDocumentDetail.ArticleCode);
                        }
                    }

                    // Descriptive lines keep none of the unit, price, quantity, tax or stock
                    // fields set below.
                    if (!(detailContent.DocumentDetail.IsDescriptive))
                    {
                        string UnitaryPriceQuantitySignal = ""; //  Para ficar inclusive na linhas de grelha de impressão a quantidade com sinal de tara

                        // Holds print unsigned even when marked as tare. Every other tare line
                        // gets the minus sign in front of its quantities and total.
                        if (detailContent.DocumentDetail.IsTare && (eDocumentDetailInternalType)detailContent.DocumentDetail.InternalType != eDocumentDetailInternalType.Hold)
                        {
                            UnitaryPriceQuantitySignal = "-";
                        }

                        // BaseUnit is left empty when GetBaseUnit finds no base unit.
                        DorneTia.Unit baseUnit = new BFUnit(CompanyDatabase).GetBaseUnit(detailContent.Unit);

                        reportDocumentDetail.ArticleMatrixCodes = ArticleMatrixCodes;
                        reportDocumentDetail.ArticleMatrixDesignations = ArticleMatrixDesignations;
                        reportDocumentDetail.Unit = detailContent.Unit.UnitCode;
                        reportDocumentDetail.UnitAbsoluteValue = detailContent.DocumentDetail.UnitAbsoluteValue.ToString(Global.GetUnitConversionFactorStringFormat());
                        reportDocumentDetail.BaseUnit = baseUnit != null ? baseUnit.UnitCode : "";
                        reportDocumentDetail.Taxes = Taxes;
                        reportDocumentDetail.TaxesDetailed = TaxesDetailed;
                        reportDocumentDetail.RevertedTaxes = RevertedTaxes;
                        reportDocumentDetail.RevertedTaxesDetailed = RevertedTaxesDetailed;
                        reportDocumentDetail.ExemptedTaxes = ExemptedTaxes;
                        reportDocumentDetail.ExemptedTaxesDetailed = ExemptedTaxesDetailed;
                        // UnitaryPrice follows the header's tax mode. It is the text that the
                        // price-based merge parses back; the explicit with-taxes and without-taxes
                        // variants are stored as well.
                        reportDocumentDetail.UnitaryPrice = Global.GetFormatedValue(FormatCurrency, options.DocumentHeader.PricesIncludeTax ? detailContent.DocumentDetail.UnitaryPriceWithTaxesBeforeDiscounts : detailContent.DocumentDetail.UnitaryPriceWithoutTaxesBeforeDiscounts, DocumentCurrency.ArticleDecimals);
                        reportDocumentDetail.UnitaryPriceWithTaxesBeforeDiscounts = Global.GetFormatedValue(FormatCurrency, detailContent.DocumentDetail.UnitaryPriceWithTaxesBeforeDiscounts, DocumentCurrency.ArticleDecimals);
                        reportDocumentDetail.UnitaryPriceWithoutTaxesBeforeDiscounts = Global.GetFormatedValue(FormatCurrency, detailContent.DocumentDetail.UnitaryPriceWithoutTaxesBeforeDiscounts, DocumentCurrency.ArticleDecimals);
                        // Discount percentages use the configured percentage decimals, not the
                        // currency's.
                        reportDocumentDetail.DiscountPercentage1 = Global.GetFormatedValue(FormatCurrency, (decimal)detailContent.DocumentDetail.DiscountPercentage1, Global.GetPercentageDecimalCount());
                        reportDocumentDetail.DiscountPercentage2 = Global.GetFormatedValue(FormatCurrency, (decimal)detailContent.DocumentDetail.DiscountPercentage2, Global.GetPercentageDecimalCount());
                        // The sign is added in front of the already formatted number, so a tare
                        // quantity prints as a minus sign followed by that text.
                        reportDocumentDetail.Quantity = UnitaryPriceQuantitySignal + Global.GetFormatedValue(FormatCurrency, (decimal)detailContent.DocumentDetail.Quantity, generalConfiguration.QuantityNumberOfDecimals);
                        reportDocumentDetail.QuantityX = UnitaryPriceQuantitySignal + Global.GetFormatedValue(FormatCurrency, (decimal)detailContent.DocumentDetail.QuantityX, generalConfiguration.QuantityNumberOfDecimals);
                        reportDocumentDetail.QuantityY = UnitaryPriceQuantitySignal + Global.GetFormatedValue(FormatCurrency, (decimal)detailContent.DocumentDetail.QuantityY, generalConfiguration.QuantityNumberOfDecimals);
                        reportDocumentDetail.QuantityZ = UnitaryPriceQuantitySignal + Global.GetFormatedValue(FormatCurrency, (decimal)detailContent.DocumentDetail.QuantityZ, generalConfiguration.QuantityNumberOfDecimals);
                        // Total uses ArticleTotal, which was already chosen by tax mode, with the
                        // same sign rule as the quantities.
                        reportDocumentDetail.Total = UnitaryPriceQuantitySignal + Global.GetFormatedValue(FormatCurrency, ArticleTotal, DocumentCurrency.ArticleDecimals);
                        // UseXYZQuantity comes from the detail's unit and is stored as text.
                        reportDocumentDetail.UseXYZQuantity = detailContent.DocumentDetail.Unit.UseXYZQuantity.ToString();
                        reportDocumentDetail.ArticleBarCodes = ArticleBarCodes;
                        reportDocumentDetail.LabelsArticleBarCode = detailContent.Article.LabelsArticleBarCode;
                        reportDocumentDetail.TotalWithoutTaxes = TotalWithoutTaxes;
                        reportDocumentDetail.TotalWithTaxes = TotalWithTaxes;

                        // Stock and purchase quantities need the stock-control license and an
                        // article that is under stock control.
                        if (hasLicensedStockControlExistencesAndInventory)
                        {
                            if (detailContent.Article.ShouldDoStockControl != (int)eShouldDoStockControl.NoStockControl)
                            {
                                // Stock and purchase quantities are not shown for compositions
                                // produced online.
                                if (!(detailContent.DocumentDetail.ArticleType == (int)eArticleType.Composition && detailContent.DocumentDetail.ProductionType == (int)eArticleProductionType.Online))
                                {
                                    reportDocumentDetail.QuantityInStock = Global.GetFormatedValue(FormatCurrency, bfDoc.GetBudgetingDocumentDetailQuantityInStock(detailContent.DocumentDetail.ID), generalConfiguration.QuantityNumberOfDecimals);
                                    reportDocumentDetail.QuantityRequiredToPurchase = Global.GetFormatedValue(FormatCurrency, bfDoc.GetBudgetingDocumentDetailQuantityRequiredToPurchase(detailContent.DocumentDetail.ID), generalConfiguration.QuantityNumberOfDecimals);
                                }
                            }
                        }

                        // The before-discount total uses the tax-mode choice made at the start of
                        // the method.
                        reportDocumentDetail.TotalBeforeDiscounts = Global.GetFormatedValue(FormatCurrency, ArticleTotalBeforeDiscounts, DocumentCurrency.ArticleDecimals);
                        reportDocumentDetail.TotalWithoutTaxesBeforeDiscounts = TotalWithoutTaxesBeforeDiscounts;
                        reportDocumentDetail.TotalWithTaxesBeforeDiscounts = TotalWithTaxesBeforeDiscounts;
                        reportDocumentDetail.ArticleIssueNumber = ArticleIssueNumber;
                    }

                    // A value of zero turns wrapping off, and the row is added as built.
                    if (reportArticleDesignationMaxCharacters == 0)
                    {
                        listReportDocumentDetails.Add(reportDocumentDetail);
                    }
                    else
                    {
                        var articleDesignationWithExtraContent = reportDocumentDetail.ArticleDesignationWithExtraContent;

                        // Aciona a quebra da designação do artigo caso ultrapasse o máximo de caracteres
                        if(articleDesignationWithExtraContent.Length > 0 || articleDesignationWithExtraContent.IndexOf(Environment.NewLine) > 0) { 
                            // Splits the designation text into print lines using the character
                            // limit.
                            var printLines = ProcessArticleDesignationExtraContent(articleDesignationWithExtraContent, reportArticleDesignationMaxCharacters);

                            int lineIndex = 0;

                            foreach (var lineText in printLines)
                            {
                                // The first line stays on the full row, so prices and quantities
                                // print beside it.
                                if (lineIndex == 0)
                                {
                                    reportDocumentDetail.ArticleDesignationWithExtraContent = lineText;
                                    listReportDocumentDetails.Add(reportDocumentDetail);
                                }
                                else
                                {
                                    // Each further line becomes a bare row that sets only the
                                    // text, family, article and internal type. CanBeGrouped false
                                    // keeps both merge searches from matching it.
                                    reportDocumentDetail = new cReportDocumentDetail()
                                    {
                                        ArticleDesignationWithExtraContent = lineText,
                                        ArticleLongDesignationWithExtraContent = lineText,
                                        ArticleShortDesignationWithExtraContent = lineText,
                                        FamilyCode = detailContent.DocumentDetail.Family.FamilyCode.ToString(),
                                        FamilyDesignation = detailContent.DocumentDetail.Family.Designation,
                                        FamilyID = detailContent.DocumentDetail.FamilyID,
                                        IsFamily = false,
                                        ArticleID = detailContent.DocumentDetail.ArticleID,
                                        InternalType = (eDocumentDetailInternalType)detailContent.DocumentDetail.InternalType,
                                        CanBeGrouped = false,
                                    };

                                    listReportDocumentDetails.Add(reportDocumentDetail);
                                }

                                // Only the first line reuses the full row; every later one gets a
                                // new bare row.
                                lineIndex++;
                            }
                        }

                    }
                }
            }

            // Kit components are added only when the kit got its own row. A kit merged into
            // another row does not list its components again. Components are skipped when the
            // template never prints them.
            if (printArticleOnReport && detailContent.DocumentDetail.ArticleType == (int)eArticleType.Composition)
            {
                // With no template, components are printed; with a template, only the Never
                // setting stops them.
                if (options.Template.ReportTemplate == null || options.Template.ReportTemplate.PrintComponents != (int)eReportTemplatePrintComponents.Never)
                {
                    // Components are looked up by this detail's ID and appended right after the
                    // rows just added for it.
                    AddComponentsToReport(bfDoc, options.Template.ReportTemplate, DocumentCurrency, FormatCurrency, (eTransactionType)options.DocumentHeader.TransactionType, ref listReportDocumentDetails, detailContent.DocumentDetail.ID);
                }
            }
        }

        /// <summary>
        /// Adds the printable components of a kit line below it, indented, with their quantity
        /// for the whole line and, when the template prints component prices, their price and
        /// total without taxes. Stock documents print no prices.
        /// </summary>
        private void AddComponentsToReport(BFDocument bfDoc, DorneTia.ReportTemplate ReportTemplate, DorneTia.Currency DocumentCurrency, DorneTia.Currency FormatCurrency, eTransactionType TransactionType, ref List<cReportDocumentDetail> listReportDocumentDetails, int DocumentDetailID)
        {
            // Prices print only with a template that asks for component prices, and not on stock
            // transfers.
            bool printPrices = ReportTemplate != null && ReportTemplate.PrintComponentPrice && TransactionType != eTransactionType.StockTransfer;

            // Reads the detail's top-level components (those with no parent composition) that are
            // flagged for printing, in SortOrder. The inner joins drop any component whose article
            // or unit record is missing.
            var components = (from ddc in CompanyDatabase.DocumentDetailCompositions
                              join a in CompanyDatabase.Articles on ddc.ArticleComponentID equals a.ID
                              join u in CompanyDatabase.Units on ddc.UnitID equals u.ID
                              where ddc.DocumentDetailID == DocumentDetailID && ddc.ParentDocumentDetailCompositionID == null && ddc.Print
                              orderby ddc.SortOrder
                              select new { Composition = ddc, Article = a, Unit = u }).ToList();

            // Each component becomes one row, in the order read.
            foreach (var component in components)
            {
                // Quantity per kit times the kit line's total quantity. For example, 2 per kit on
                // a line of 3 kits gives 6.
                double quantity = component.Composition.Quantity * component.Composition.ParentTotalQuantity;
                // A three-space indent on code and designation sets components below the kit row.
                string designation = "   " + component.Composition.Designation;
                // Only the main quantity is scaled; X, Y and Z print as stored. Prices and totals
                // use the without-taxes values whatever the header's tax mode, and are empty when
                // printPrices is false. CanBeGrouped false keeps merges away from component rows.
                listReportDocumentDetails.Add(new cReportDocumentDetail
                {
                    ArticleID = component.Article.ID,
                    ArticleCode = "   " + component.Article.ArticleCode,
                    ArticleDesignation = designation,
                    ArticleShortDesignation = designation,
                    ArticleDesignationWithExtraContent = designation,
                    ArticleShortDesignationWithExtraContent = designation,
                    ArticleLongDesignationWithExtraContent = designation,
                    FamilyID = component.Composition.FamilyID,
                    Unit = component.Unit.UnitCode,
                    Quantity = Global.GetFormatedValue(FormatCurrency, quantity, generalConfiguration.QuantityNumberOfDecimals),
                    QuantityX = Global.GetFormatedValue(FormatCurrency, component.Composition.QuantityX, generalConfiguration.QuantityNumberOfDecimals),
                    QuantityY = Global.GetFormatedValue(FormatCurrency, component.Composition.QuantityY, generalConfiguration.QuantityNumberOfDecimals),
                    QuantityZ = Global.GetFormatedValue(FormatCurrency, component.Composition.QuantityZ, generalConfiguration.QuantityNumberOfDecimals),
                    UnitaryPrice = printPrices ? Global.GetFormatedValue(FormatCurrency, component.Composition.UnitaryPriceWithoutTaxes, DocumentCurrency.ArticleDecimals) : "",
                    UnitaryPriceWithoutTaxesBeforeDiscounts = printPrices ? Global.GetFormatedValue(FormatCurrency, component.Composition.UnitaryPriceWithoutTaxes, DocumentCurrency.ArticleDecimals) : "",
                    Total = printPrices ? Global.GetFormatedValue(FormatCurrency, component.Composition.TotalWithoutTaxes, DocumentCurrency.ArticleDecimals) : "",
                    TotalWithoutTaxes = printPrices ? Global.GetFormatedValue(FormatCurrency, component.Composition.TotalWithoutTaxes, DocumentCurrency.ArticleDecimals) : "",
                    CanBeGrouped = false
                });
            }
        }
    }
}
