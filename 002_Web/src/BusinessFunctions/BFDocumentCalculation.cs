/*
 * Works out the money figures of document lines and rolls them up into document header totals. The
 * public RecalculateDocumentDetailValues overloads take the line field that was edited and walk a
 * chain of recursive calls down to a before-discount unit price. From there they fill every other
 * price, total, tax row and retention value on the editing line, either per total or per unit as
 * ApplyDiscountOn in the general configuration says. RecalculateDocumentValues then queries the
 * stored lines and their tax rows, adds them into the header and its tax rows through
 * AddDocumentTax, and submits. The remaining public methods rebuild rounded totals from tax rows
 * or fill in tip fields, all sharing one data context and one configuration.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Linq;
using Microsoft.VisualBasic;
using Web.MTransactions;

namespace Web.BusinessFunctions
{
    /// <summary>
    /// Holds one data context and one general configuration for its whole life. Each calculation
    /// builds its own BFCalculation from these two, so a changed configuration row takes effect
    /// only through a new instance or a new object passed to the constructor.
    /// </summary>
    public class BFDocumentCalculation
    {
        /// <summary>
        /// Used for every query and, in RecalculateDocumentValues, for Refresh and SubmitChanges,
        /// so a caller sharing this context also shares whatever changes are pending on it.
        /// </summary>
        private DorneTia.DorneTiaDataContext CompanyDatabase;

        /// <summary>
        /// Read on every call: ApplyDiscountOn picks per-total or per-unit line maths,
        /// DocumentTotalsRoundingType picks the rounding system, and the two rounding mode bytes
        /// pick the taxes rounding mode.
        /// </summary>
        private DorneTia.GeneralConfiguration generalConfiguration;

        /// <summary>
        /// The configuration argument is optional; when it is null the first row of
        /// GeneralConfigurations is loaded instead, and First throws if that table has no rows.
        /// </summary>
        public BFDocumentCalculation(DorneTia.DorneTiaDataContext Database, DorneTia.GeneralConfiguration generalConfiguration = null)
        {
            CompanyDatabase = Database;
            if (generalConfiguration == null)
            {
                this.generalConfiguration = CompanyDatabase.GeneralConfigurations.First();
            }
            else
            {
                this.generalConfiguration = generalConfiguration;
            }
        }

        /// <summary>
        /// Starts from the before-discount unit price that matches how the header states its
        /// prices: the with-taxes price when PricesIncludeTax is set, the without-taxes price
        /// otherwise. The rappel policy stays active and IsInitializing is false.
        /// </summary>
        public void RecalculateDocumentDetailValues(DorneTia.DocumentHeader documentHeader, DorneTia.Currency documentCurrency, ref cEditingDocumentDetail editingDocumentDetail)
        {
            if (documentHeader.PricesIncludeTax)
                RecalculateDocumentDetailValues(documentHeader, documentCurrency, ref editingDocumentDetail, eDocumentDetailOriginalValueField.UnitaryPriceWithTaxesBeforeDiscounts, false, false);
            else
                RecalculateDocumentDetailValues(documentHeader, documentCurrency, ref editingDocumentDetail, eDocumentDetailOriginalValueField.UnitaryPriceWithoutTaxesBeforeDiscounts, false, false);
        }

        /// <summary>
        /// Same choice of starting field as the overload above, but passes IsInitializing on; with
        /// true, a tax-included line whose taxes are exempted or reverted on the header first gets
        /// its net price rebuilt from its gross price.
        /// </summary>
        public void RecalculateDocumentDetailValues(DorneTia.DocumentHeader documentHeader, DorneTia.Currency documentCurrency, ref cEditingDocumentDetail editingDocumentDetail, bool IsInitializing)
        {
            if (documentHeader.PricesIncludeTax)
                RecalculateDocumentDetailValues(documentHeader, documentCurrency, ref editingDocumentDetail, eDocumentDetailOriginalValueField.UnitaryPriceWithTaxesBeforeDiscounts, false, IsInitializing);
            else
                RecalculateDocumentDetailValues(documentHeader, documentCurrency, ref editingDocumentDetail, eDocumentDetailOriginalValueField.UnitaryPriceWithoutTaxesBeforeDiscounts, false, IsInitializing);
        }

        /// <summary>
        /// Starts from a field the caller names, which should be the field just edited; the rappel
        /// policy is active and the initializing step is off.
        /// </summary>
        public void RecalculateDocumentDetailValues(DorneTia.DocumentHeader documentHeader, DorneTia.Currency documentCurrency, ref cEditingDocumentDetail editingDocumentDetail, eDocumentDetailOriginalValueField DocumentDetailOriginalValueField)
        {
            RecalculateDocumentDetailValues(documentHeader, documentCurrency, ref editingDocumentDetail, DocumentDetailOriginalValueField, false, false);
        }

        /// <summary>
        /// Lets the caller switch the rappel policy step off, as the calculation itself does for
        /// the extra pass it runs after the policy changes a discount.
        /// </summary>
        public void RecalculateDocumentDetailValues(DorneTia.DocumentHeader documentHeader, DorneTia.Currency documentCurrency, ref cEditingDocumentDetail editingDocumentDetail, eDocumentDetailOriginalValueField DocumentDetailOriginalValueField, bool IgnoreDiscountPolicyRappelValue)
        {
            RecalculateDocumentDetailValues(documentHeader, documentCurrency, ref editingDocumentDetail, DocumentDetailOriginalValueField, IgnoreDiscountPolicyRappelValue, false);
        }

        /// <summary>
        /// Every overload ends here. ApplyDiscountOn equal to Total computes on line totals; any
        /// other value computes on unit prices. Both helpers call back into this method for their
        /// recursive steps, so the mode is chosen again at each step from the same configuration
        /// object.
        /// </summary>
        public void RecalculateDocumentDetailValues(DorneTia.DocumentHeader documentHeader, DorneTia.Currency documentCurrency, ref cEditingDocumentDetail editingDocumentDetail, eDocumentDetailOriginalValueField DocumentDetailOriginalValueField, bool IgnoreDiscountPolicyRappelValue, bool IsInitializing)
        {
            if (generalConfiguration.ApplyDiscountOn == (byte)eApplyDiscountOn.Total)
                RecalculateDocumentDetailValuesDiscountOnTotal(documentHeader, documentCurrency, ref editingDocumentDetail, DocumentDetailOriginalValueField, IgnoreDiscountPolicyRappelValue, IsInitializing);
            else
                RecalculateDocumentDetailValuesDiscountOnUnitary(documentHeader, documentCurrency, ref editingDocumentDetail, DocumentDetailOriginalValueField, IgnoreDiscountPolicyRappelValue, IsInitializing);
        }

        /// <summary>
        /// Computes the line on totals: unit price times quantity first, then discounts and taxes
        /// on the totals, with unit figures derived back by dividing by QuantityForTotal. An edited
        /// field is walked by recursion toward the before-discount unit price, and only that last
        /// step fills every field. The retention and rappel steps at the end run again in each
        /// calling frame after its recursive call returns.
        /// </summary>
        private void RecalculateDocumentDetailValuesDiscountOnTotal(DorneTia.DocumentHeader documentHeader, DorneTia.Currency documentCurrency, ref cEditingDocumentDetail editingDocumentDetail, eDocumentDetailOriginalValueField DocumentDetailOriginalValueField, bool IgnoreDiscountPolicyRappelValue, bool IsInitializing)
        {
            // A fresh calculator per call, built from the same context and configuration this
            // instance holds.
            var bfCalc = new BFCalculation(CompanyDatabase, generalConfiguration);
            BFCalculation.cGenericCalculationReturn calcRet;

            // True for the three fields without taxes; any other field is handled in the
            // with-taxes branch. The flag also picks which before-discount price the rappel step
            // restarts from.
            bool RecalculateInFunctionOfNetPrice = (DocumentDetailOriginalValueField == eDocumentDetailOriginalValueField.UnitaryPriceWithoutTaxesAfterDiscounts) || (DocumentDetailOriginalValueField == eDocumentDetailOriginalValueField.UnitaryPriceWithoutTaxesBeforeDiscounts) || (DocumentDetailOriginalValueField == eDocumentDetailOriginalValueField.TotalWithoutTaxes);

            // The configuration byte for the header's price style is cast straight to
            // eTaxesApplicationRoundingMode, so both settings must hold values of that enum.
            var TaxesApplicationRoundingMode = (eTaxesApplicationRoundingMode)(documentHeader.PricesIncludeTax ? generalConfiguration.RoundingModeOnDocumentsWithPricesWithTaxesIncluded : generalConfiguration.RoundingModeOnDocumentsWithPricesWithTaxesExcluded);
            // Rounding when closing the document overrides the rounding mode chosen from the
            // header, so taxes always round to nearest in that mode.
            if (generalConfiguration.DocumentTotalsRoundingType == (byte)eDocumentTotalsRoundingType.WhenClosingDocument)
                TaxesApplicationRoundingMode = eTaxesApplicationRoundingMode.Nearest;
            if (RecalculateInFunctionOfNetPrice)
            {
                // Example: a TotalWithoutTaxes of 100 over a QuantityForTotal of 4 gives an
                // after-discount unit price of 25; a quantity of 0 gives 0 through SafeDivide
                // instead of throwing.
                if (DocumentDetailOriginalValueField == eDocumentDetailOriginalValueField.TotalWithoutTaxes)
                {
                    editingDocumentDetail.UnitaryPriceWithoutTaxesAfterDiscounts = bfCalc.Round(SafeDivide(editingDocumentDetail.TotalWithoutTaxes, editingDocumentDetail.QuantityForTotal), documentCurrency.ArticleRounding);

                    // Restarts from the unit price just set, so the total typed by the user is not
                    // kept as typed: it is rebuilt at the end of the chain from the unit price and
                    // quantity.
                    RecalculateDocumentDetailValues(documentHeader, documentCurrency, ref editingDocumentDetail, eDocumentDetailOriginalValueField.UnitaryPriceWithoutTaxesAfterDiscounts, IgnoreDiscountPolicyRappelValue, IsInitializing);
                }
                else if (DocumentDetailOriginalValueField == eDocumentDetailOriginalValueField.UnitaryPriceWithoutTaxesAfterDiscounts)
                {
                    // Both line discounts and the document discount go in the eighth argument, not
                    // the seventh slot used elsewhere to apply discounts, and the result is stored
                    // as the before-discount unit price.
                    calcRet = bfCalc.GenericCalculation(editingDocumentDetail.UnitaryPriceWithoutTaxesAfterDiscounts, null, null, null, null, null, null, new List<decimal> { (decimal)editingDocumentDetail.DiscountPercentage1, (decimal)editingDocumentDetail.DiscountPercentage2, (decimal)editingDocumentDetail.DocumentDiscountPercentage }, null, documentCurrency.ArticleRounding, TaxesApplicationRoundingMode);

                    editingDocumentDetail.UnitaryPriceWithoutTaxesBeforeDiscounts = calcRet.Value;

                    // Continues with the before-discount unit price, the only step of the chain
                    // that fills all other fields.
                    RecalculateDocumentDetailValues(documentHeader, documentCurrency, ref editingDocumentDetail, eDocumentDetailOriginalValueField.UnitaryPriceWithoutTaxesBeforeDiscounts, IgnoreDiscountPolicyRappelValue, IsInitializing);
                }
                else if (DocumentDetailOriginalValueField == eDocumentDetailOriginalValueField.UnitaryPriceWithoutTaxesBeforeDiscounts)
                {
                    // Only WhenClosingDocument rounds the line total at ArticleRounding here. The
                    // other mode keeps full precision and leaves rounding to the header roll-up.
                    if (generalConfiguration.DocumentTotalsRoundingType == (byte)eDocumentTotalsRoundingType.WhenClosingDocument)
                        editingDocumentDetail.TotalWithoutTaxesBeforeDiscounts = bfCalc.Round(editingDocumentDetail.UnitaryPriceWithoutTaxesBeforeDiscounts * (decimal)editingDocumentDetail.QuantityForTotal, documentCurrency.ArticleRounding);
                    else
                        editingDocumentDetail.TotalWithoutTaxesBeforeDiscounts = editingDocumentDetail.UnitaryPriceWithoutTaxesBeforeDiscounts * (decimal)editingDocumentDetail.QuantityForTotal;

                    // Tax rows come from the line's own taxes in ApplyOrder, with fixed amounts
                    // scaled to the line total since discounts apply on the total here. Exemptions
                    // come from the header; reversions only when the article allows them, else the
                    // list is empty.
                    List<cEditingDocumentDetailTax> taxFeeRateList = GetTaxFeeRateList(editingDocumentDetail, documentHeader);
                    List<int> listTaxFeeExemptions = GetTaxFeeListFromExemptions(documentHeader);
                    List<int> listTaxFeeReversions = GetTaxFeeListFromReversions(documentHeader, editingDocumentDetail.Article.CanAffectTaxReversion);

                    // First tax pass, on the before-discount net total with the tax list in the
                    // second argument; only its resulting value is kept, as the gross total before
                    // discounts, and its tax values are dropped.
                    calcRet = bfCalc.GenericCalculation(editingDocumentDetail.TotalWithoutTaxesBeforeDiscounts, taxFeeRateList, null, listTaxFeeExemptions, listTaxFeeReversions, null, null, null, null, documentCurrency.ArticleRounding, TaxesApplicationRoundingMode);

                    editingDocumentDetail.TotalWithTaxesBeforeDiscounts = calcRet.Value;
                    // Gross unit price is the gross total over the quantity, for example 36.90
                    // over 3 gives 12.30.
                    editingDocumentDetail.UnitaryPriceWithTaxesBeforeDiscounts = bfCalc.Round(SafeDivide(editingDocumentDetail.TotalWithTaxesBeforeDiscounts, editingDocumentDetail.QuantityForTotal), documentCurrency.ArticleRounding);

                    // Line discounts 1 and 2 are applied together on the net total without the
                    // document discount, so the document discount value can be split out in the
                    // next step.
                    calcRet = bfCalc.GenericCalculation(editingDocumentDetail.TotalWithoutTaxesBeforeDiscounts, null, null, null, null, null, new List<decimal> { (decimal)editingDocumentDetail.DiscountPercentage1, (decimal)editingDocumentDetail.DiscountPercentage2 }, null, null, documentCurrency.ArticleRounding, TaxesApplicationRoundingMode);

                    editingDocumentDetail.TotalWithoutTaxes = calcRet.Value;

                    // The document discount is applied on the result of the line discounts.
                    // Example: 100 after line discounts reduced to 90 gives a
                    // DocumentDiscountValueWithoutTaxes of 10 and a net total of 90.
                    calcRet = bfCalc.GenericCalculation(editingDocumentDetail.TotalWithoutTaxes, null, null, null, null, null, new List<decimal> { (decimal)editingDocumentDetail.DocumentDiscountPercentage }, null, null, documentCurrency.ArticleRounding, TaxesApplicationRoundingMode);

                    // Must come before the next assignment, because it reads TotalWithoutTaxes
                    // while that still holds the value after line discounts only.
                    editingDocumentDetail.DocumentDiscountValueWithoutTaxes = editingDocumentDetail.TotalWithoutTaxes - calcRet.Value;
                    editingDocumentDetail.TotalWithoutTaxes = calcRet.Value;

                    // Second tax pass, on the fully discounted net total; its tax values are the
                    // ones stored for the line.
                    calcRet = bfCalc.GenericCalculation(editingDocumentDetail.TotalWithoutTaxes, taxFeeRateList, null, listTaxFeeExemptions, listTaxFeeReversions, null, null, null, null, documentCurrency.ArticleRounding, TaxesApplicationRoundingMode);

                    editingDocumentDetail.TotalWithTaxes = calcRet.Value;
                    // Factor 1 because these tax values were worked out on the whole line total
                    // already; the line's tax rows are cleared and refilled.
                    SetDocumentDetailTotalTaxes(ref editingDocumentDetail, calcRet.TaxesValues, 1);

                    // After-discount unit figures are derived from the totals, not the other way
                    // round.
                    editingDocumentDetail.UnitaryPriceWithoutTaxesAfterDiscounts = bfCalc.Round(SafeDivide(editingDocumentDetail.TotalWithoutTaxes, editingDocumentDetail.QuantityForTotal), documentCurrency.ArticleRounding);
                    // Only Applied rows count; exempted and reverted taxes stay in the line's tax
                    // rows but add nothing to the gross price.
                    editingDocumentDetail.TotalAppliedTaxes = editingDocumentDetail.DocumentDetailTotalTaxesFees.Where(ddttf => ddttf.Behavior == eTaxBehavior.Applied).Select(ddttf => ddttf.Total).Sum();
                    // Gross unit price is the net unit price plus the applied taxes per unit, each
                    // rounded on its own, for example 25 plus 5.75 gives 30.75, rather than the
                    // gross total divided by the quantity.
                    editingDocumentDetail.UnitaryPriceWithTaxesAfterDiscounts = editingDocumentDetail.UnitaryPriceWithoutTaxesAfterDiscounts + bfCalc.Round(SafeDivide(editingDocumentDetail.TotalAppliedTaxes, editingDocumentDetail.QuantityForTotal), documentCurrency.ArticleRounding);
                }
            }
            else
            {
                if (DocumentDetailOriginalValueField == eDocumentDetailOriginalValueField.TotalWithTaxes)
                {
                    // Same as the net total case: TotalWithTaxes over quantity, and 0 when the
                    // quantity is 0.
                    editingDocumentDetail.UnitaryPriceWithTaxesAfterDiscounts = bfCalc.Round(SafeDivide(editingDocumentDetail.TotalWithTaxes, editingDocumentDetail.QuantityForTotal), documentCurrency.ArticleRounding);

                    RecalculateDocumentDetailValues(documentHeader, documentCurrency, ref editingDocumentDetail, eDocumentDetailOriginalValueField.UnitaryPriceWithTaxesAfterDiscounts, IgnoreDiscountPolicyRappelValue, IsInitializing);
                }
                else if (DocumentDetailOriginalValueField == eDocumentDetailOriginalValueField.UnitaryPriceWithTaxesAfterDiscounts)
                {
                    // Removes both line discounts and the document discount from the gross
                    // after-discount unit price, through the same eighth argument, to reach the
                    // gross before-discount price.
                    calcRet = bfCalc.GenericCalculation(editingDocumentDetail.UnitaryPriceWithTaxesAfterDiscounts, null, null, null, null, null, null, new List<decimal> { (decimal)editingDocumentDetail.DiscountPercentage1, (decimal)editingDocumentDetail.DiscountPercentage2, (decimal)editingDocumentDetail.DocumentDiscountPercentage }, null, documentCurrency.ArticleRounding, TaxesApplicationRoundingMode);

                    editingDocumentDetail.UnitaryPriceWithTaxesBeforeDiscounts = calcRet.Value;

                    RecalculateDocumentDetailValues(documentHeader, documentCurrency, ref editingDocumentDetail, eDocumentDetailOriginalValueField.UnitaryPriceWithTaxesBeforeDiscounts, IgnoreDiscountPolicyRappelValue, IsInitializing);
                }
                else if (DocumentDetailOriginalValueField == eDocumentDetailOriginalValueField.UnitaryPriceWithTaxesBeforeDiscounts)
                {
                    List<cEditingDocumentDetailTax> taxFeeRateList = GetTaxFeeRateList(editingDocumentDetail, documentHeader);
                    List<int> listTaxFeeExemptions = GetTaxFeeListFromExemptions(documentHeader);
                    List<int> listTaxFeeReversions = GetTaxFeeListFromReversions(documentHeader, editingDocumentDetail.Article.CanAffectTaxReversion);

                    // Only while initializing and only when a line tax is exempted or reverted on
                    // this header: the gross price is stripped of all line taxes, with no
                    // exemption or reversion lists passed, and the line is recomputed from the
                    // resulting net price, where exemptions and reversions then apply.
                    if (IsInitializing && IsDocumentDetailAffectedByTaxExemptionOrReversion(documentHeader, editingDocumentDetail))
                    {
                        calcRet = bfCalc.GenericCalculation(editingDocumentDetail.UnitaryPriceWithTaxesBeforeDiscounts, null, taxFeeRateList, null, null, null, null, null, null, documentCurrency.ArticleRounding, TaxesApplicationRoundingMode);

                        editingDocumentDetail.UnitaryPriceWithoutTaxesBeforeDiscounts = calcRet.Value;

                        // IsInitializing goes down as false, so this branch cannot be taken again
                        // anywhere in the recursion.
                        RecalculateDocumentDetailValues(documentHeader, documentCurrency, ref editingDocumentDetail, eDocumentDetailOriginalValueField.UnitaryPriceWithoutTaxesBeforeDiscounts, IgnoreDiscountPolicyRappelValue, false);

                        // Returning here skips the retention and rappel steps of this frame, since
                        // the recursive call has already run them on the same line.
                        return;
                    }

                    // Same rounding choice as the net path: the gross total is rounded at
                    // ArticleRounding only with WhenClosingDocument and kept at full precision
                    // otherwise.
                    if (generalConfiguration.DocumentTotalsRoundingType == (byte)eDocumentTotalsRoundingType.WhenClosingDocument)
                        editingDocumentDetail.TotalWithTaxesBeforeDiscounts = bfCalc.Round(editingDocumentDetail.UnitaryPriceWithTaxesBeforeDiscounts * (decimal)editingDocumentDetail.QuantityForTotal, documentCurrency.ArticleRounding);
                    else
                        editingDocumentDetail.TotalWithTaxesBeforeDiscounts = editingDocumentDetail.UnitaryPriceWithTaxesBeforeDiscounts * (decimal)editingDocumentDetail.QuantityForTotal;

                    // Line discounts on the gross total, then the document discount on that result
                    // in the next call, both kept in TotalWithTaxes.
                    calcRet = bfCalc.GenericCalculation(editingDocumentDetail.TotalWithTaxesBeforeDiscounts, null, null, null, null, null, new List<decimal> { (decimal)editingDocumentDetail.DiscountPercentage1, (decimal)editingDocumentDetail.DiscountPercentage2 }, null, null, documentCurrency.ArticleRounding, TaxesApplicationRoundingMode);

                    editingDocumentDetail.TotalWithTaxes = calcRet.Value;

                    calcRet = bfCalc.GenericCalculation(editingDocumentDetail.TotalWithTaxes, null, null, null, null, null, new List<decimal> { (decimal)editingDocumentDetail.DocumentDiscountPercentage }, null, null, documentCurrency.ArticleRounding, TaxesApplicationRoundingMode);

                    editingDocumentDetail.TotalWithTaxes = calcRet.Value;
                    // Gross unit after discounts comes from the fully discounted gross total.
                    editingDocumentDetail.UnitaryPriceWithTaxesAfterDiscounts = bfCalc.Round(SafeDivide(editingDocumentDetail.TotalWithTaxes, editingDocumentDetail.QuantityForTotal), documentCurrency.ArticleRounding);

                    // Tax list in the third argument, as in every gross-to-net step here, now with
                    // exemptions and reversions; the result is taken as the net total before
                    // discounts.
                    calcRet = bfCalc.GenericCalculation(editingDocumentDetail.TotalWithTaxesBeforeDiscounts, null, taxFeeRateList, listTaxFeeExemptions, listTaxFeeReversions, null, null, null, null, documentCurrency.ArticleRounding, TaxesApplicationRoundingMode);

                    editingDocumentDetail.TotalWithoutTaxesBeforeDiscounts = calcRet.Value;
                    editingDocumentDetail.UnitaryPriceWithoutTaxesBeforeDiscounts = bfCalc.Round(SafeDivide(editingDocumentDetail.TotalWithoutTaxesBeforeDiscounts, editingDocumentDetail.QuantityForTotal), documentCurrency.ArticleRounding);

                    // The local set here holds a line total, the net before-discount total after
                    // discounts 1 and 2, since it comes from TotalWithoutTaxesBeforeDiscounts.
                    calcRet = bfCalc.GenericCalculation(editingDocumentDetail.TotalWithoutTaxesBeforeDiscounts, null, null, null, null, null, new List<decimal> { (decimal)editingDocumentDetail.DiscountPercentage1, (decimal)editingDocumentDetail.DiscountPercentage2 }, null, null, documentCurrency.ArticleRounding, TaxesApplicationRoundingMode);
                    decimal unitaryWithoutTaxesAfterLineDiscounts = calcRet.Value;

                    calcRet = bfCalc.GenericCalculation(unitaryWithoutTaxesAfterLineDiscounts, null, null, null, null, null, new List<decimal> { (decimal)editingDocumentDetail.DocumentDiscountPercentage }, null, null, documentCurrency.ArticleRounding, TaxesApplicationRoundingMode);

                    // Document discount value is the net figure before minus after the document
                    // discount, for example 80 down to 72 gives 8, rounded at ArticleRounding.
                    editingDocumentDetail.DocumentDiscountValueWithoutTaxes = bfCalc.Round((unitaryWithoutTaxesAfterLineDiscounts - calcRet.Value), documentCurrency.ArticleRounding);

                    // Net total and the stored tax values come from the final gross total; factor
                    // 1 since these are line totals.
                    calcRet = bfCalc.GenericCalculation(editingDocumentDetail.TotalWithTaxes, null, taxFeeRateList, listTaxFeeExemptions, listTaxFeeReversions, null, null, null, null, documentCurrency.ArticleRounding, TaxesApplicationRoundingMode);

                    editingDocumentDetail.TotalWithoutTaxes = calcRet.Value;
                    SetDocumentDetailTotalTaxes(ref editingDocumentDetail, calcRet.TaxesValues, 1);

                    // Recomputed from the same TotalWithTaxes as earlier in this branch, so it
                    // yields the same value.
                    editingDocumentDetail.UnitaryPriceWithTaxesAfterDiscounts = bfCalc.Round(SafeDivide(editingDocumentDetail.TotalWithTaxes, editingDocumentDetail.QuantityForTotal), documentCurrency.ArticleRounding);
                    editingDocumentDetail.TotalAppliedTaxes = editingDocumentDetail.DocumentDetailTotalTaxesFees.Where(ddttf => ddttf.Behavior == eTaxBehavior.Applied).Select(ddttf => ddttf.Total).Sum();

                    // Unlike the net path, the net unit price after discounts is simply the net
                    // total over quantity, with no separate tax addition.
                    editingDocumentDetail.UnitaryPriceWithoutTaxesAfterDiscounts = bfCalc.Round(SafeDivide(editingDocumentDetail.TotalWithoutTaxes, editingDocumentDetail.QuantityForTotal), documentCurrency.ArticleRounding);
                }
            }

            // Retention applies only when the header has a non-zero percentage and the article
            // allows it; otherwise both retention fields are reset to 0, so a changed header or
            // article leaves no old value behind.
            if (documentHeader.RetemptionAtSourcePercentage != 0 && editingDocumentDetail.Article.CanAffectTaxRetemptionAtSource)
            {
                // Example: a net total of 200 reduced by the retention percentage to 150 gives a
                // TotaRetemptionAtSourceWithoutTaxes of 50 and, with QuantityForTotal 4, a unit
                // retention of 12.5.
                calcRet = bfCalc.GenericCalculation(editingDocumentDetail.TotalWithoutTaxes, null, null, null, null, null, new List<decimal> { (decimal)documentHeader.RetemptionAtSourcePercentage }, null, null, documentCurrency.ArticleRounding, TaxesApplicationRoundingMode);

                editingDocumentDetail.TotaRetemptionAtSourceWithoutTaxes = bfCalc.Round(editingDocumentDetail.TotalWithoutTaxes - calcRet.Value, documentCurrency.ArticleRounding);
                editingDocumentDetail.UnitaryRetemptionAtSourceWithoutTaxes = bfCalc.Round(SafeDivide(editingDocumentDetail.TotaRetemptionAtSourceWithoutTaxes, editingDocumentDetail.QuantityForTotal), documentCurrency.ArticleRounding);
            }
            else
            {
                editingDocumentDetail.TotaRetemptionAtSourceWithoutTaxes = 0;
                editingDocumentDetail.UnitaryRetemptionAtSourceWithoutTaxes = 0;
            }

            // The policy is read with the net total after discounts and no quantity, so only fixed
            // and rappel-by-value policies can return a percentage. Any policy found causes one
            // more pass from the before-discount price with the policy ignored, which ends the
            // recursion; the pass runs even when DiscountPercentage1 was not raised.
            if (!IgnoreDiscountPolicyRappelValue && SetDiscountPercentageFromRappelValueDiscountPolicy(documentHeader, ref editingDocumentDetail))
                RecalculateDocumentDetailValues(documentHeader, documentCurrency, ref editingDocumentDetail, RecalculateInFunctionOfNetPrice ? eDocumentDetailOriginalValueField.UnitaryPriceWithoutTaxesBeforeDiscounts : eDocumentDetailOriginalValueField.UnitaryPriceWithTaxesBeforeDiscounts, true, IsInitializing);
        }

        /// <summary>
        /// Computes the line per unit: discounts and taxes are applied to unit prices, and line
        /// totals are unit figures times QuantityForTotal. It walks the same recursive chain as the
        /// total-based method, but fixed tax amounts stay per unit and tax values are scaled by
        /// quantity when stored.
        /// </summary>
        private void RecalculateDocumentDetailValuesDiscountOnUnitary(DorneTia.DocumentHeader documentHeader, DorneTia.Currency documentCurrency, ref cEditingDocumentDetail editingDocumentDetail, eDocumentDetailOriginalValueField DocumentDetailOriginalValueField, bool IgnoreDiscountPolicyRappelValue, bool IsInitializing)
        {
            var bfCalc = new BFCalculation(CompanyDatabase, generalConfiguration);
            BFCalculation.cGenericCalculationReturn calcRet;

            // Same split as in the total-based method: the three net fields go to the first
            // branch, any other field to the with-taxes branch.
            bool RecalculateInFunctionOfNetPrice = (DocumentDetailOriginalValueField == eDocumentDetailOriginalValueField.UnitaryPriceWithoutTaxesAfterDiscounts) || (DocumentDetailOriginalValueField == eDocumentDetailOriginalValueField.UnitaryPriceWithoutTaxesBeforeDiscounts) || (DocumentDetailOriginalValueField == eDocumentDetailOriginalValueField.TotalWithoutTaxes);

            var TaxesApplicationRoundingMode = (eTaxesApplicationRoundingMode)(documentHeader.PricesIncludeTax ? generalConfiguration.RoundingModeOnDocumentsWithPricesWithTaxesIncluded : generalConfiguration.RoundingModeOnDocumentsWithPricesWithTaxesExcluded);
            // As in the total-based method, WhenClosingDocument forces nearest rounding for taxes.
            if (generalConfiguration.DocumentTotalsRoundingType == (byte)eDocumentTotalsRoundingType.WhenClosingDocument)
                TaxesApplicationRoundingMode = eTaxesApplicationRoundingMode.Nearest;

            if (RecalculateInFunctionOfNetPrice)
            {
                if (DocumentDetailOriginalValueField == eDocumentDetailOriginalValueField.TotalWithoutTaxes)
                {
                    // Example: 100 over a quantity of 4 gives 25, then the chain continues from
                    // that unit price.
                    editingDocumentDetail.UnitaryPriceWithoutTaxesAfterDiscounts = bfCalc.Round(SafeDivide(editingDocumentDetail.TotalWithoutTaxes, editingDocumentDetail.QuantityForTotal), documentCurrency.ArticleRounding);

                    RecalculateDocumentDetailValues(documentHeader, documentCurrency, ref editingDocumentDetail, eDocumentDetailOriginalValueField.UnitaryPriceWithoutTaxesAfterDiscounts, IgnoreDiscountPolicyRappelValue, IsInitializing);
                }
                else if (DocumentDetailOriginalValueField == eDocumentDetailOriginalValueField.UnitaryPriceWithoutTaxesAfterDiscounts)
                {
                    // Removes both line discounts and the document discount, through the eighth
                    // argument, to get the net before-discount unit price.
                    calcRet = bfCalc.GenericCalculation(editingDocumentDetail.UnitaryPriceWithoutTaxesAfterDiscounts, null, null, null, null, null, null, new List<decimal> { (decimal)editingDocumentDetail.DiscountPercentage1, (decimal)editingDocumentDetail.DiscountPercentage2, (decimal)editingDocumentDetail.DocumentDiscountPercentage }, null, documentCurrency.ArticleRounding, TaxesApplicationRoundingMode);

                    editingDocumentDetail.UnitaryPriceWithoutTaxesBeforeDiscounts = calcRet.Value;

                    RecalculateDocumentDetailValues(documentHeader, documentCurrency, ref editingDocumentDetail, eDocumentDetailOriginalValueField.UnitaryPriceWithoutTaxesBeforeDiscounts, IgnoreDiscountPolicyRappelValue, IsInitializing);
                }
                else if (DocumentDetailOriginalValueField == eDocumentDetailOriginalValueField.UnitaryPriceWithoutTaxesBeforeDiscounts)
                {
                    List<cEditingDocumentDetailTax> taxFeeRateList = GetTaxFeeRateList(editingDocumentDetail, documentHeader);
                    List<int> listTaxFeeExemptions = GetTaxFeeListFromExemptions(documentHeader);
                    List<int> listTaxFeeReversions = GetTaxFeeListFromReversions(documentHeader, editingDocumentDetail.Article.CanAffectTaxReversion);

                    // First tax pass on the net unit price; only its value is kept, as the gross
                    // before-discount unit price.
                    calcRet = bfCalc.GenericCalculation(editingDocumentDetail.UnitaryPriceWithoutTaxesBeforeDiscounts, taxFeeRateList, null, listTaxFeeExemptions, listTaxFeeReversions, null, null, null, null, documentCurrency.ArticleRounding, TaxesApplicationRoundingMode);

                    editingDocumentDetail.UnitaryPriceWithTaxesBeforeDiscounts = calcRet.Value;

                    // Line discounts 1 and 2 first; the document discount is applied on that
                    // result in the next call.
                    calcRet = bfCalc.GenericCalculation(editingDocumentDetail.UnitaryPriceWithoutTaxesBeforeDiscounts, null, null, null, null, null, new List<decimal> { (decimal)editingDocumentDetail.DiscountPercentage1, (decimal)editingDocumentDetail.DiscountPercentage2 }, null, null, documentCurrency.ArticleRounding, TaxesApplicationRoundingMode);

                    editingDocumentDetail.UnitaryPriceWithoutTaxesAfterDiscounts = calcRet.Value;

                    calcRet = bfCalc.GenericCalculation(editingDocumentDetail.UnitaryPriceWithoutTaxesAfterDiscounts, null, null, null, null, null, new List<decimal> { (decimal)editingDocumentDetail.DocumentDiscountPercentage }, null, null, documentCurrency.ArticleRounding, TaxesApplicationRoundingMode);

                    // Document discount value is per unit times quantity, for example 20 reduced
                    // to 18 with quantity 5 gives 10; it reads the unit price before the next line
                    // overwrites it.
                    editingDocumentDetail.DocumentDiscountValueWithoutTaxes = (editingDocumentDetail.UnitaryPriceWithoutTaxesAfterDiscounts - calcRet.Value) * (decimal)editingDocumentDetail.QuantityForTotal;
                    // The net unit price after all discounts is rounded at ArticleDecimals, while
                    // the other steps round at ArticleRounding.
                    editingDocumentDetail.UnitaryPriceWithoutTaxesAfterDiscounts = bfCalc.Round(calcRet.Value, documentCurrency.ArticleDecimals);

                    // Taxes are worked out on one unit; the tax values returned are for that unit.
                    calcRet = bfCalc.GenericCalculation(editingDocumentDetail.UnitaryPriceWithoutTaxesAfterDiscounts, taxFeeRateList, null, listTaxFeeExemptions, listTaxFeeReversions, null, null, null, null, documentCurrency.ArticleRounding, TaxesApplicationRoundingMode);

                    editingDocumentDetail.UnitaryPriceWithTaxesAfterDiscounts = calcRet.Value;
                    // Scaled by QuantityForTotal so the stored rows hold line totals, for example
                    // a unit tax of 0.46 with quantity 3 becomes 1.38.
                    SetDocumentDetailTotalTaxes(ref editingDocumentDetail, calcRet.TaxesValues, editingDocumentDetail.QuantityForTotal);

                    // Totals follow from unit figures: the net total is net unit times quantity,
                    // and the gross total is the net total plus applied taxes only.
                    editingDocumentDetail.TotalWithoutTaxes = editingDocumentDetail.UnitaryPriceWithoutTaxesAfterDiscounts * (decimal)editingDocumentDetail.QuantityForTotal;
                    editingDocumentDetail.TotalAppliedTaxes = editingDocumentDetail.DocumentDetailTotalTaxesFees.Where(ddttf => ddttf.Behavior == eTaxBehavior.Applied).Select(ddttf => ddttf.Total).Sum();
                    editingDocumentDetail.TotalWithTaxes = editingDocumentDetail.TotalWithoutTaxes + editingDocumentDetail.TotalAppliedTaxes;
                }
            }
            else
            {
                if (DocumentDetailOriginalValueField == eDocumentDetailOriginalValueField.TotalWithTaxes)
                {
                    // Same as the net total case: TotalWithTaxes over quantity, 0 when quantity is
                    // 0.
                    editingDocumentDetail.UnitaryPriceWithTaxesAfterDiscounts = bfCalc.Round(SafeDivide(editingDocumentDetail.TotalWithTaxes, editingDocumentDetail.QuantityForTotal), documentCurrency.ArticleRounding);

                    RecalculateDocumentDetailValues(documentHeader, documentCurrency, ref editingDocumentDetail, eDocumentDetailOriginalValueField.UnitaryPriceWithTaxesAfterDiscounts, IgnoreDiscountPolicyRappelValue, IsInitializing);
                }
                else if (DocumentDetailOriginalValueField == eDocumentDetailOriginalValueField.UnitaryPriceWithTaxesAfterDiscounts)
                {
                    // Removes both line discounts and the document discount from the gross
                    // after-discount unit price.
                    calcRet = bfCalc.GenericCalculation(editingDocumentDetail.UnitaryPriceWithTaxesAfterDiscounts, null, null, null, null, null, null, new List<decimal> { (decimal)editingDocumentDetail.DiscountPercentage1, (decimal)editingDocumentDetail.DiscountPercentage2, (decimal)editingDocumentDetail.DocumentDiscountPercentage }, null, documentCurrency.ArticleRounding, TaxesApplicationRoundingMode);

                    editingDocumentDetail.UnitaryPriceWithTaxesBeforeDiscounts = calcRet.Value;

                    RecalculateDocumentDetailValues(documentHeader, documentCurrency, ref editingDocumentDetail, eDocumentDetailOriginalValueField.UnitaryPriceWithTaxesBeforeDiscounts, IgnoreDiscountPolicyRappelValue, IsInitializing);
                }
                else if (DocumentDetailOriginalValueField == eDocumentDetailOriginalValueField.UnitaryPriceWithTaxesBeforeDiscounts)
                {
                    List<cEditingDocumentDetailTax> taxFeeRateList = GetTaxFeeRateList(editingDocumentDetail, documentHeader);
                    List<int> listTaxFeeExemptions = GetTaxFeeListFromExemptions(documentHeader);
                    List<int> listTaxFeeReversions = GetTaxFeeListFromReversions(documentHeader, editingDocumentDetail.Article.CanAffectTaxReversion);

                    // Same initializing step as in the total-based method: strip all taxes from
                    // the gross price, recompute from the net price with IsInitializing false, and
                    // return so retention and rappel do not run twice.
                    if (IsInitializing && IsDocumentDetailAffectedByTaxExemptionOrReversion(documentHeader, editingDocumentDetail))
                    {
                        calcRet = bfCalc.GenericCalculation(editingDocumentDetail.UnitaryPriceWithTaxesBeforeDiscounts, null, taxFeeRateList, null, null, null, null, null, null, documentCurrency.ArticleRounding, TaxesApplicationRoundingMode);

                        editingDocumentDetail.UnitaryPriceWithoutTaxesBeforeDiscounts = calcRet.Value;

                        RecalculateDocumentDetailValues(documentHeader, documentCurrency, ref editingDocumentDetail, eDocumentDetailOriginalValueField.UnitaryPriceWithoutTaxesBeforeDiscounts, IgnoreDiscountPolicyRappelValue, false);

                        return;
                    }

                    // Line discounts on the gross unit price; the document discount follows on
                    // that result.
                    calcRet = bfCalc.GenericCalculation(editingDocumentDetail.UnitaryPriceWithTaxesBeforeDiscounts, null, null, null, null, null, new List<decimal> { (decimal)editingDocumentDetail.DiscountPercentage1, (decimal)editingDocumentDetail.DiscountPercentage2 }, null, null, documentCurrency.ArticleRounding, TaxesApplicationRoundingMode);

                    editingDocumentDetail.UnitaryPriceWithTaxesAfterDiscounts = calcRet.Value;

                    calcRet = bfCalc.GenericCalculation(editingDocumentDetail.UnitaryPriceWithTaxesAfterDiscounts, null, null, null, null, null, new List<decimal> { (decimal)editingDocumentDetail.DocumentDiscountPercentage }, null, null, documentCurrency.ArticleRounding, TaxesApplicationRoundingMode);

                    // The gross unit price after all discounts is rounded at ArticleDecimals
                    // before it feeds the tax and total steps below.
                    editingDocumentDetail.UnitaryPriceWithTaxesAfterDiscounts = bfCalc.Round(calcRet.Value, documentCurrency.ArticleDecimals);

                    // Net before-discount unit comes from the gross before-discount unit with
                    // exemptions and reversions applied.
                    calcRet = bfCalc.GenericCalculation(editingDocumentDetail.UnitaryPriceWithTaxesBeforeDiscounts, null, taxFeeRateList, listTaxFeeExemptions, listTaxFeeReversions, null, null, null, null, documentCurrency.ArticleRounding, TaxesApplicationRoundingMode);

                    editingDocumentDetail.UnitaryPriceWithoutTaxesBeforeDiscounts = bfCalc.Round(calcRet.Value, documentCurrency.ArticleDecimals);

                    // Here the net before-discount total is rounded at ArticleRounding in both
                    // rounding types, unlike the total-based method.
                    editingDocumentDetail.TotalWithoutTaxesBeforeDiscounts = bfCalc.Round(editingDocumentDetail.UnitaryPriceWithoutTaxesBeforeDiscounts * (decimal)editingDocumentDetail.QuantityForTotal, documentCurrency.ArticleRounding);

                    // Line discounts on the net before-discount unit price, kept apart so the
                    // document discount value can be split out.
                    calcRet = bfCalc.GenericCalculation(editingDocumentDetail.UnitaryPriceWithoutTaxesBeforeDiscounts, null, null, null, null, null, new List<decimal> { (decimal)editingDocumentDetail.DiscountPercentage1, (decimal)editingDocumentDetail.DiscountPercentage2 }, null, null, documentCurrency.ArticleRounding, TaxesApplicationRoundingMode);

                    decimal unitaryWithoutTaxesAfterLineDiscounts = calcRet.Value;

                    calcRet = bfCalc.GenericCalculation(unitaryWithoutTaxesAfterLineDiscounts, null, null, null, null, null, new List<decimal> { (decimal)editingDocumentDetail.DocumentDiscountPercentage }, null, null, documentCurrency.ArticleRounding, TaxesApplicationRoundingMode);

                    // Document discount value is the unit difference before and after the document
                    // discount times quantity, for example 10 minus 9 with quantity 3 gives 3.
                    editingDocumentDetail.DocumentDiscountValueWithoutTaxes = (unitaryWithoutTaxesAfterLineDiscounts - calcRet.Value) * (decimal)editingDocumentDetail.QuantityForTotal;

                    // Net unit after discounts and the per-unit tax values come from the rounded
                    // gross unit after discounts; the tax rows are then scaled by quantity.
                    calcRet = bfCalc.GenericCalculation(editingDocumentDetail.UnitaryPriceWithTaxesAfterDiscounts, null, taxFeeRateList, listTaxFeeExemptions, listTaxFeeReversions, null, null, null, null, documentCurrency.ArticleRounding, TaxesApplicationRoundingMode);
                    editingDocumentDetail.UnitaryPriceWithoutTaxesAfterDiscounts = calcRet.Value;
                    SetDocumentDetailTotalTaxes(ref editingDocumentDetail, calcRet.TaxesValues, editingDocumentDetail.QuantityForTotal);

                    editingDocumentDetail.TotalAppliedTaxes = editingDocumentDetail.DocumentDetailTotalTaxesFees.Where(ddttf => ddttf.Behavior == eTaxBehavior.Applied).Select(ddttf => ddttf.Total).Sum();

                    // TotalWithTaxes is gross unit times quantity and TotalWithoutTaxes is that
                    // minus the applied taxes, so the two totals always differ by exactly
                    // TotalAppliedTaxes.
                    editingDocumentDetail.TotalWithTaxes = editingDocumentDetail.UnitaryPriceWithTaxesAfterDiscounts * (decimal)editingDocumentDetail.QuantityForTotal;
                    editingDocumentDetail.TotalWithoutTaxes = editingDocumentDetail.TotalWithTaxes - editingDocumentDetail.TotalAppliedTaxes;
                }
            }

            // Same retention rule as the total-based method, on the net total just computed.
            if (documentHeader.RetemptionAtSourcePercentage != 0 && editingDocumentDetail.Article.CanAffectTaxRetemptionAtSource)
            {
                calcRet = bfCalc.GenericCalculation(editingDocumentDetail.TotalWithoutTaxes, null, null, null, null, null, new List<decimal> { (decimal)documentHeader.RetemptionAtSourcePercentage }, null, null, documentCurrency.ArticleRounding, TaxesApplicationRoundingMode);

                editingDocumentDetail.TotaRetemptionAtSourceWithoutTaxes = bfCalc.Round(editingDocumentDetail.TotalWithoutTaxes - calcRet.Value, documentCurrency.ArticleRounding);
                editingDocumentDetail.UnitaryRetemptionAtSourceWithoutTaxes = bfCalc.Round(SafeDivide(editingDocumentDetail.TotaRetemptionAtSourceWithoutTaxes, editingDocumentDetail.QuantityForTotal), documentCurrency.ArticleRounding);
            }
            else
            {
                editingDocumentDetail.TotaRetemptionAtSourceWithoutTaxes = 0;
                editingDocumentDetail.UnitaryRetemptionAtSourceWithoutTaxes = 0;
            }

            // Same rappel step as the total-based method: one extra pass with the policy ignored
            // whenever a policy matches.
            if (!IgnoreDiscountPolicyRappelValue && SetDiscountPercentageFromRappelValueDiscountPolicy(documentHeader, ref editingDocumentDetail))
                RecalculateDocumentDetailValues(documentHeader, documentCurrency, ref editingDocumentDetail, RecalculateInFunctionOfNetPrice ? eDocumentDetailOriginalValueField.UnitaryPriceWithoutTaxesBeforeDiscounts : eDocumentDetailOriginalValueField.UnitaryPriceWithTaxesBeforeDiscounts, true, IsInitializing);
        }

        /// <summary>
        /// True only when some tax on the line, taxes on taxes included at any depth, is exempted
        /// on the header or reverted while the article allows reversion. With no exemptions and no
        /// reversions the line's tax IDs are not examined.
        /// </summary>
        private bool IsDocumentDetailAffectedByTaxExemptionOrReversion(DorneTia.DocumentHeader documentHeader, cEditingDocumentDetail editingDocumentDetail)
        {
            List<int> taxFeeListFromExemptions = GetTaxFeeListFromExemptions(documentHeader);
            List<int> taxFeeListFromReversions = GetTaxFeeListFromReversions(documentHeader, editingDocumentDetail.Article.CanAffectTaxReversion);

            // The reversion list is already empty when the article cannot be reverted, so the
            // CanAffectTaxReversion test here only shortens the check.
            if (taxFeeListFromExemptions.Any() || (editingDocumentDetail.Article.CanAffectTaxReversion && taxFeeListFromReversions.Any()))
            {
                foreach (int taxFeeID in GetTaxFeeListFromDocumentDetailTaxes(editingDocumentDetail.DocumentDetailTaxFees))
                {
                    if (taxFeeListFromExemptions.Contains(taxFeeID) || taxFeeListFromReversions.Contains(taxFeeID))
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Builds the tax list GenericCalculation needs from the line taxes, sorted by ApplyOrder.
        /// Fixed-amount taxes are multiplied by QuantityForTotal when discounts apply on the total,
        /// because that amount is set per unit. Informative amounts are left as they are.
        /// </summary>
        public List<cEditingDocumentDetailTax> GetTaxFeeRateList(cEditingDocumentDetail editingDocumentDetail, DorneTia.DocumentHeader documentHeader)
        {
            List<cEditingDocumentDetailTax> editingDocumentDetailTaxFeeRates = new List<cEditingDocumentDetailTax>();

            // Each line tax becomes a new object in ApplyOrder, and its taxes on tax are copied
            // into that object below, so the calculation works on objects apart from the line's
            // own list.
            foreach (var ddtf in editingDocumentDetail.DocumentDetailTaxFees.OrderBy(ddtf => ddtf.ApplyOrder))
            {
                cEditingDocumentDetailTax editingDocumentDetailTaxFeeRate = new cEditingDocumentDetailTax()
                {
                    TaxablePercentageOfPrice = ddtf.TaxablePercentageOfPrice,
                    IncludePreviousTaxesFees = ddtf.IncludePreviousTaxesFees,
                    Type = ddtf.Type,
                    ApplyOrder = ddtf.ApplyOrder,
                    TaxFeeID = ddtf.TaxFeeID,
                    Percentage = ddtf.Percentage,
                    SAFTDesignationID = ddtf.SAFTDesignationID,
                    SAFTLocation = ddtf.SAFTLocation,
                    Designation = ddtf.Designation,
                    UnitDesignation = ddtf.UnitDesignation,
                    CalculationType = ddtf.CalculationType,
                    TaxFeeRateEDICodeType = ddtf.TaxFeeRateEDICodeType
                };

                if (editingDocumentDetailTaxFeeRate.Type == eTaxFeeType.Percentage)
                    editingDocumentDetailTaxFeeRate.Percentage = ddtf.Percentage;
                else if (editingDocumentDetailTaxFeeRate.Type == eTaxFeeType.FixedAmount)
                    editingDocumentDetailTaxFeeRate.FixedAmount = generalConfiguration.ApplyDiscountOn == (byte)eApplyDiscountOn.Total ? ddtf.FixedAmount * (decimal)editingDocumentDetail.QuantityForTotal : ddtf.FixedAmount;
                else if (editingDocumentDetailTaxFeeRate.Type == eTaxFeeType.Informative)
                    editingDocumentDetailTaxFeeRate.FixedAmount = ddtf.FixedAmount;

                CopyTaxesOnTax(ddtf.TaxesOnTax, ref editingDocumentDetailTaxFeeRate.TaxesOnTax, (eEntityType)documentHeader.EntityType);

                editingDocumentDetailTaxFeeRates.Add(editingDocumentDetailTaxFeeRate);
            }

            return editingDocumentDetailTaxFeeRates;
        }

        /// <summary>
        /// Builds the list for header handling and shipping tax rows in ApplyOrder. Fixed amounts
        /// are never scaled by quantity here, and no designation, unit designation, calculation
        /// type, EDI code type or taxes on tax are copied, so those are left as the new object has
        /// them.
        /// </summary>
        public List<cEditingDocumentDetailTax> GetTaxFeeRateList(List<DorneTia.DocumentHeaderHandlingShippingTaxFee> listTaxRates, DorneTia.DocumentHeader documentHeader)
        {
            List<cEditingDocumentDetailTax> editingDocumentDetailTaxFeeRates = new List<cEditingDocumentDetailTax>();

            foreach (var ddtf in listTaxRates.OrderBy(tr => tr.ApplyOrder))
            {
                cEditingDocumentDetailTax editingDocumentDetailTaxFeeRate = new cEditingDocumentDetailTax()
                {
                    TaxablePercentageOfPrice = ddtf.TaxablePercentageOfPrice,
                    IncludePreviousTaxesFees = ddtf.IncludePreviousTaxesFees,
                    Type = (eTaxFeeType)ddtf.Type,
                    ApplyOrder = ddtf.ApplyOrder,
                    TaxFeeID = ddtf.TaxFeeID,
                    Percentage = ddtf.Percentage,
                    SAFTDesignationID = ddtf.SAFTDesignationID,
                    SAFTLocation = ddtf.SAFTLocation,
                };

                if (editingDocumentDetailTaxFeeRate.Type == eTaxFeeType.Percentage)
                    editingDocumentDetailTaxFeeRate.Percentage = ddtf.Percentage;
                else if (editingDocumentDetailTaxFeeRate.Type == eTaxFeeType.FixedAmount)
                    editingDocumentDetailTaxFeeRate.FixedAmount = ddtf.FixedAmount;
                else if (editingDocumentDetailTaxFeeRate.Type == eTaxFeeType.Informative)
                    editingDocumentDetailTaxFeeRate.FixedAmount = ddtf.FixedAmount;

                editingDocumentDetailTaxFeeRates.Add(editingDocumentDetailTaxFeeRate);
            }

            return editingDocumentDetailTaxFeeRates;
        }

        /// <summary>
        /// Loads rates by ID, joining each rate to its tax and ordering by the tax's ApplyOrder. An
        /// ID with no matching rate or tax is dropped by the inner joins, and a repeated ID gives a
        /// repeated entry. Percentage and amount come from the rate row, structural settings from
        /// the tax row.
        /// </summary>
        public List<cEditingDocumentDetailTax> GetTaxFeeRateList(List<int> listTaxRatesIDs, DorneTia.DocumentHeader documentHeader)
        {
            List<cEditingDocumentDetailTax> editingDocumentDetailTaxFeeRates = new List<cEditingDocumentDetailTax>();

            foreach (var taxFeeRateAndTaxFee in (from ltfrid in listTaxRatesIDs
                                                 join tfr in CompanyDatabase.TaxFeeRates on ltfrid equals tfr.ID
                                                 join tf in CompanyDatabase.TaxFees on tfr.TaxFeeID equals tf.ID
                                                 orderby tf.ApplyOrder
                                                 select new { TaxFeeRate = tfr, TaxFee = tf }))
            {
                cEditingDocumentDetailTax editingDocumentDetailTaxFeeRate = new cEditingDocumentDetailTax()
                {
                    TaxablePercentageOfPrice = taxFeeRateAndTaxFee.TaxFee.TaxablePercentageOfPrice,
                    IncludePreviousTaxesFees = taxFeeRateAndTaxFee.TaxFee.IncludePreviousTaxesFees,
                    Type = (eTaxFeeType)taxFeeRateAndTaxFee.TaxFee.Type,
                    ApplyOrder = taxFeeRateAndTaxFee.TaxFee.ApplyOrder,
                    TaxFeeID = taxFeeRateAndTaxFee.TaxFee.ID,
                    Percentage = taxFeeRateAndTaxFee.TaxFeeRate.Percentage,
                    FixedAmount = taxFeeRateAndTaxFee.TaxFeeRate.FixedAmount,
                    SAFTDesignationID = taxFeeRateAndTaxFee.TaxFeeRate.SAFTDesignationID,
                    SAFTLocation = taxFeeRateAndTaxFee.TaxFeeRate.SAFTLocation,
                    Designation = taxFeeRateAndTaxFee.TaxFeeRate.Designation,
                    UnitDesignation = taxFeeRateAndTaxFee.TaxFeeRate.UnitDesignation,
                    CalculationType = (eTaxFeeRateCalculationType)taxFeeRateAndTaxFee.TaxFeeRate.CalculationType,
                    TaxFeeRateEDICodeType = (eTaxFeeRateEDICodeType?)taxFeeRateAndTaxFee.TaxFeeRate.EDICodeType
                };

                CopyTaxesOnTax(editingDocumentDetailTaxFeeRate.TaxesOnTax, ref editingDocumentDetailTaxFeeRate.TaxesOnTax, (eEntityType)documentHeader.EntityType);

                editingDocumentDetailTaxFeeRates.Add(editingDocumentDetailTaxFeeRate);
            }

            return editingDocumentDetailTaxFeeRates;
        }

        /// <summary>
        /// Deep copy, in ApplyOrder, of a tree of taxes on tax: each source item becomes a new
        /// object appended to the target list, and its own taxes on tax are copied into the new
        /// object's list by recursion. Items already in the target list stay there.
        /// </summary>
        private void CopyTaxesOnTax(List<cEditingDocumentDetailTax> SourceTaxesOnTax, ref List<cEditingDocumentDetailTax> TargetTaxesOnTax, eEntityType EntityType)
        {
            foreach (cEditingDocumentDetailTax SourceTaxOnTax in SourceTaxesOnTax.OrderBy(stot => stot.ApplyOrder))
            {
                cEditingDocumentDetailTax TargetTaxOnTax = new cEditingDocumentDetailTax()
                {
                    TaxablePercentageOfPrice = SourceTaxOnTax.TaxablePercentageOfPrice,
                    IncludePreviousTaxesFees = SourceTaxOnTax.IncludePreviousTaxesFees,
                    Type = SourceTaxOnTax.Type,
                    ApplyOrder = SourceTaxOnTax.ApplyOrder,
                    TaxFeeID = SourceTaxOnTax.TaxFeeID,
                    Percentage = SourceTaxOnTax.Percentage,
                    FixedAmount = SourceTaxOnTax.FixedAmount,
                    SAFTDesignationID = SourceTaxOnTax.SAFTDesignationID,
                    SAFTLocation = SourceTaxOnTax.SAFTLocation,
                    Designation = SourceTaxOnTax.Designation,
                    UnitDesignation = SourceTaxOnTax.UnitDesignation,
                    CalculationType = SourceTaxOnTax.CalculationType,
                    TaxFeeRateEDICodeType = SourceTaxOnTax.TaxFeeRateEDICodeType
                };

                CopyTaxesOnTax(SourceTaxOnTax.TaxesOnTax, ref TargetTaxOnTax.TaxesOnTax, EntityType);

                TargetTaxesOnTax.Add(TargetTaxOnTax);
            }
        }

        /// <summary>
        /// Tax IDs the header exempts; an empty list when there are none, which leaves exemption
        /// out of every calculation.
        /// </summary>
        public List<int> GetTaxFeeListFromExemptions(DorneTia.DocumentHeader documentHeader)
        {
            return documentHeader.DocumentHeaderTaxFeeExemptions.Select(dhtfe => dhtfe.TaxFeeID).ToList();
        }

        /// <summary>
        /// Tax IDs the header reverts, or an empty list when the article cannot be reverted, so
        /// callers need no separate article check.
        /// </summary>
        private List<int> GetTaxFeeListFromReversions(DorneTia.DocumentHeader documentHeader, bool CanAffectTaxReversion)
        {
            return CanAffectTaxReversion ? documentHeader.DocumentHeaderTaxFeeReversions.Select(dhtfr => dhtfr.TaxFeeID).ToList() : new List<int>();
        }

        /// <summary>
        /// Flattens the tax IDs of the given taxes and all their taxes on tax, depth first, with
        /// duplicates removed; for example tax 3 carrying tax 7, next to another tax 7, gives 3 and
        /// 7.
        /// </summary>
        private List<int> GetTaxFeeListFromDocumentDetailTaxes(List<cEditingDocumentDetailTax> editingDocumentDetailTaxes)
        {
            List<int> listTaxFeeID = new List<int>();

            foreach (cEditingDocumentDetailTax eddttf in editingDocumentDetailTaxes)
            {
                listTaxFeeID.Add(eddttf.TaxFeeID);

                if (eddttf.TaxesOnTax.Any())
                    listTaxFeeID.AddRange(GetTaxFeeListFromDocumentDetailTaxes(eddttf.TaxesOnTax));
            }

            return listTaxFeeID.Distinct().ToList();
        }

        /// <summary>
        /// Replaces the line's tax rows with copies of the calculated values, multiplying the
        /// affected base and the tax by quantityForTotal: 1 when values were worked out on totals,
        /// the quantity when worked out per unit. Informative rows also get a quantity in base
        /// units, Quantity times UnitAbsoluteValue, for example 6 times 0.5 gives 3; other rows get
        /// null.
        /// </summary>
        private void SetDocumentDetailTotalTaxes(ref cEditingDocumentDetail editingDocumentDetail, List<cEditingTaxValues> taxesValues, double quantityForTotal)
        {

            editingDocumentDetail.DocumentDetailTotalTaxesFees.Clear();
            foreach (cEditingTaxValues tv in taxesValues)
            {
                editingDocumentDetail.DocumentDetailTotalTaxesFees.Add(new cEditingTaxValues
                {
                    TaxFeeID = tv.TaxFeeID,
                    FixedAmount = tv.FixedAmount,
                    Percentage = tv.Percentage,
                    Type = tv.Type,
                    Behavior = tv.Behavior,
                    TotalAffected = tv.TotalAffected * (decimal)quantityForTotal,
                    Total = tv.Total * (decimal)quantityForTotal,
                    SAFTDesignationID = tv.SAFTDesignationID,
                    SAFTLocation = tv.SAFTLocation,
                    AccountTotalAffected = tv.AccountTotalAffected,
                    Designation = tv.Designation,
                    UnitDesignation = tv.UnitDesignation,
                    CalculationType = tv.CalculationType,
                    QuantityInBaseUnit = tv.Type == eTaxFeeType.Informative ? (double?)(editingDocumentDetail.Quantity * editingDocumentDetail.UnitAbsoluteValue) : null,
                    EDICodeType = tv.EDICodeType
                });
            }
        }

        /// <summary>
        /// Divides a value by a quantity and returns 0 for a quantity of 0 instead of throwing; for
        /// example 10 over 4 gives 2.5. The double quantity is converted to decimal before
        /// dividing.
        /// </summary>
        private decimal SafeDivide(decimal Value, double Quantity)
        {
            if (Quantity != 0)
                return Value / (decimal)Quantity;
            else
                return 0;
        }

        private bool SetDiscountPercentageFromRappelValueDiscountPolicy(DorneTia.DocumentHeader documentHeader, ref cEditingDocumentDetail editingDocumentDetail)
        {
            // Discount level 0 is used when the header has no entity or the entity lookup returns
            // null.
            byte discountLevel = 0;
            if (documentHeader.EntityID.HasValue)
            {
                var entity = new BFEntity(CompanyDatabase, generalConfiguration).GetEntityInfo(documentHeader.EntityID.Value);
                if (entity != null)
                {
                    discountLevel = entity.DiscountLevel;
                }
            }
            return SetDiscountPercentageFromRappelValueDiscountPolicy(documentHeader, ref editingDocumentDetail, discountLevel);
        }

        private bool SetDiscountPercentageFromRappelValueDiscountPolicy(DorneTia.DocumentHeader documentHeader, ref cEditingDocumentDetail editingDocumentDetail, byte discountLevel)
        {
            // The lookup uses the article's level, the entity's level and the line's net total
            // after discounts; no quantity is passed.
            double? newDiscountPercentage = GetDiscountPolicyDiscountPercentage(editingDocumentDetail.Article.ArticleDiscountLevel, discountLevel, editingDocumentDetail.TotalWithoutTaxes, null);

            // DiscountPercentage1 is only ever raised: with 5 already set, a policy of 3 leaves 5,
            // while a policy of 8 replaces it.
            if (newDiscountPercentage.HasValue && (float)newDiscountPercentage.Value > editingDocumentDetail.DiscountPercentage1)
                editingDocumentDetail.DiscountPercentage1 = (float)newDiscountPercentage.Value;

            // True whenever a policy matched, even when the percentage was not raised or the
            // policy returned 0.
            return newDiscountPercentage != null;
        }

        /// <summary>
        /// Finds active policies for an article level and entity level pair and takes the first row
        /// the query returns. Fixed policies give their fixed percentage. Rappel policies check
        /// bands 1 to 5 in order with both bounds inclusive and return the first band hit, or 0
        /// when none is hit. With no policy, or a rappel policy whose measure was not passed, the
        /// result is null.
        /// </summary>
        public double? GetDiscountPolicyDiscountPercentage(byte ArticleLevel, byte EntityLevel, decimal? Value, double? Quantity)
        {
            var discountPolicies = CompanyDatabase.DiscountPolicies.Where(dp => dp.IsActive && dp.ArticleDiscountLevel == ArticleLevel && dp.EntityDiscountLevel == EntityLevel);
            if (discountPolicies.Any())
            {
                var discountPolicy = discountPolicies.First();

                if (discountPolicy.DiscountPolicyType == (byte)eDiscountPolicyType.Fixed)
                    return (double)discountPolicy.FixedDiscountPercentage;
                else if (discountPolicy.DiscountPolicyType == (byte)eDiscountPolicyType.RappelQuantity && Quantity.HasValue)
                {
                    // Example: bands 1 to 10 and 11 to 50; a quantity of 10 falls in band 1 and
                    // gets its percentage, while 10.5 fits neither and, with no later band
                    // matching, gets 0.
                    if (Quantity >= (double)discountPolicy.RappelLowerBound1 && Quantity <= (double)discountPolicy.RappelUpperBound1)
                        return (double)discountPolicy.RappelDiscountPercentage1;
                    if (Quantity >= (double)discountPolicy.RappelLowerBound2 && Quantity <= (double)discountPolicy.RappelUpperBound2)
                        return (double)discountPolicy.RappelDiscountPercentage2;
                    if (Quantity >= (double)discountPolicy.RappelLowerBound3 && Quantity <= (double)discountPolicy.RappelUpperBound3)
                        return (double)discountPolicy.RappelDiscountPercentage3;
                    if (Quantity >= (double)discountPolicy.RappelLowerBound4 && Quantity <= (double)discountPolicy.RappelUpperBound4)
                        return (double)discountPolicy.RappelDiscountPercentage4;
                    if (Quantity >= (double)discountPolicy.RappelLowerBound5 && Quantity <= (double)discountPolicy.RappelUpperBound5)
                        return (double)discountPolicy.RappelDiscountPercentage5;

                    return 0;
                }
                else if (discountPolicy.DiscountPolicyType == (byte)eDiscountPolicyType.RappelValue && Value.HasValue)
                {
                    // Value bands compare the decimal directly; where two bands overlap, the
                    // lower-numbered band wins because it is checked first.
                    if (Value >= discountPolicy.RappelLowerBound1 && Value <= discountPolicy.RappelUpperBound1)
                        return (double)discountPolicy.RappelDiscountPercentage1;
                    if (Value >= discountPolicy.RappelLowerBound2 && Value <= discountPolicy.RappelUpperBound2)
                        return (double)discountPolicy.RappelDiscountPercentage2;
                    if (Value >= discountPolicy.RappelLowerBound3 && Value <= discountPolicy.RappelUpperBound3)
                        return (double)discountPolicy.RappelDiscountPercentage3;
                    if (Value >= discountPolicy.RappelLowerBound4 && Value <= discountPolicy.RappelUpperBound4)
                        return (double)discountPolicy.RappelDiscountPercentage4;
                    if (Value >= discountPolicy.RappelLowerBound5 && Value <= discountPolicy.RappelUpperBound5)
                        return (double)discountPolicy.RappelDiscountPercentage5;

                    return 0;
                }
            }

            return null;
        }

        /// <summary>
        /// Loads the header by ID and recalculates it; returns null when no header has that ID, and
        /// SingleOrDefault throws if more than one does.
        /// </summary>
        public DorneTia.DocumentHeader RecalculateDocumentValues(Int32 documentHeaderID, params DorneTia.DocumentDetail[] newDocumentDetails)
        {
            DorneTia.DocumentHeader documentHeader = CompanyDatabase.DocumentHeaders.Where(dh => dh.ID == documentHeaderID).SingleOrDefault();

            if (documentHeader is null)
            {
                return null;
            }

            RecalculateDocumentValues(documentHeader, newDocumentDetails);

            return documentHeader;
        }

        /// <summary>
        /// With no lines given, rebuilds every header total and tax row from the stored lines; with
        /// lines given, adds only those lines onto the totals already on the header. Closed
        /// documents are left as they are. Changes are submitted at the end together with anything
        /// else pending on the shared context.
        /// </summary>
        public void RecalculateDocumentValues(DorneTia.DocumentHeader documentHeader, params DorneTia.DocumentDetail[] newDocumentDetails)
        {
            // Returns before SubmitChanges, so nothing pending on the context is submitted on this
            // path either.
            if (documentHeader.IsClosed)
            {
                return;
            }

            // A null array and an empty array both mean a full recalculation.
            bool recalculateAll = true;
            if (newDocumentDetails != null && newDocumentDetails.Any())
            {
                recalculateAll = false;
            }

            // The document currency supplies DocumentRounding and ArticleRounding for all sums
            // below.
            var documentCurrency = new BFCurrency(CompanyDatabase).GetCurrencyInfo(documentHeader.DocumentCurrencyID);

            BFCalculation bfCalc = new BFCalculation(CompanyDatabase, generalConfiguration);

            if (recalculateAll)
            {
                // Reloads the header from the database over any unsaved in-memory values, so the
                // sums start from stored fields such as the handling and shipping totals.
                CompanyDatabase.Refresh(RefreshMode.OverwriteCurrentValues, documentHeader);

                // Every running total starts at 0 because the line helpers only add to them.
                documentHeader.TotalWithoutTaxesBeforeDiscounts = 0;
                documentHeader.TotalWithoutTaxesAfterDiscounts = 0;
                documentHeader.TotalDocumentDiscountValueWithoutTaxes = 0;
                documentHeader.TotalTaxesApplied = 0;
                documentHeader.TotalTaxesExempted = 0;
                documentHeader.TotalTaxesReverted = 0;
                documentHeader.TotalRetemptionAtSourceWithoutTaxes = 0;
                documentHeader.TotalWithTaxesBeforeDiscounts = 0;
                documentHeader.TotalWithTaxesAfterDiscounts = 0;
                documentHeader.Total = 0;
                // Applied taxes are seeded with the shipping tax, the with-tax minus without-tax
                // shipping totals, before any line is added; for example 12.30 and 10.00 seed
                // 2.30.
                documentHeader.TotalTaxesApplied = documentHeader.TotalHandlingShippingWithTaxes - documentHeader.TotalHandlingShippingWithoutTaxes;
                // Header tax rows are cleared here and rebuilt line by line through
                // AddDocumentTax.
                documentHeader.DocumentHeaderTotalTaxesFees.Clear();

                // Every line of the document but canceled requests is read here, and each is summed by the helper that
                // matches the rounding type. The helpers themselves skip menu component lines.
                foreach (var documentDetail in CompanyDatabase.DocumentDetails.Where(dd => dd.DocumentHeaderID == documentHeader.ID && !dd.IsCanceled))
                {
                    if (generalConfiguration.DocumentTotalsRoundingType == (byte)eDocumentTotalsRoundingType.WhenClosingDocument)
                        AddDocumentValuesFromDocumentDetailUsingNewRoundSystem(bfCalc, ref documentHeader, documentCurrency, documentDetail);
                    else
                        AddDocumentValuesFromDocumentDetail(bfCalc, ref documentHeader, documentCurrency, documentDetail);
                }

                // With prices including tax the helpers build Total from line gross totals only,
                // so the shipping gross total is added after the loop; for prices without tax the
                // helpers already add shipping into Total.
                if (documentHeader.PricesIncludeTax)
                    documentHeader.Total += documentHeader.TotalHandlingShippingWithTaxes;

                // Shipping taxes are worked out only when there is a shipping amount. Rates come
                // from the service zone of the header's terminal configuration; exemptions apply
                // but reversions do not.
                if (documentHeader.TotalHandlingShippingWithoutTaxes != 0 || documentHeader.TotalHandlingShippingWithTaxes != 0)
                {
                    var listTaxFeeExemptions = GetTaxFeeListFromExemptions(documentHeader);
                    var listTaxFeeRatesIDs = CompanyDatabase.ServiceZoneHandlingShippingTaxRates.Where(szhstr => szhstr.ServiceZoneID == documentHeader.TerminalConfiguration.ServiceZoneID).Select(szhstr => szhstr.TaxFeeRateID).ToList();
                    List<cEditingDocumentDetailTax> handlingShippingTaxFeeRate = GetTaxFeeRateList(listTaxFeeRatesIDs, documentHeader);

                    BFCalculation.cGenericCalculationReturn calcRet = null;

                    // UseTaxIncludedHandlingShipCosts decides which shipping figure is the input:
                    // the other figure is derived from it and rounded at DocumentRounding, always
                    // to nearest.
                    if (generalConfiguration.UseTaxIncludedHandlingShipCosts)
                    {
                        calcRet = bfCalc.GenericCalculation(documentHeader.TotalHandlingShippingWithTaxes, null, handlingShippingTaxFeeRate, listTaxFeeExemptions, null, null, null, null, null, documentCurrency.DocumentRounding, eTaxesApplicationRoundingMode.Nearest);

                        documentHeader.TotalHandlingShippingWithoutTaxes = bfCalc.Round(calcRet.Value, documentCurrency.DocumentRounding);
                    }
                    else
                    {
                        calcRet = bfCalc.GenericCalculation(documentHeader.TotalHandlingShippingWithoutTaxes, handlingShippingTaxFeeRate, null, listTaxFeeExemptions, null, null, null, null, null, documentCurrency.DocumentRounding, eTaxesApplicationRoundingMode.Nearest);

                        documentHeader.TotalHandlingShippingWithTaxes = bfCalc.Round(calcRet.Value, documentCurrency.DocumentRounding);
                    }

                    // Each shipping tax value creates or joins a header tax row with factor 1, no
                    // retention and no exemption reason. Only exempted and reverted amounts are
                    // added to the header sums here, since the applied ones were seeded from the
                    // stored shipping figures before the loop.
                    foreach (var taxValue in calcRet.TaxesValues)
                    {
                        AddDocumentTax(
                            ref documentHeader,
                            taxValue.TaxFeeID,
                            taxValue.Type,
                            taxValue.Behavior,
                            1,
                            taxValue.Percentage,
                            taxValue.FixedAmount,
                            (eTaxFeeRateSAFTDesignation)taxValue.SAFTDesignationID,
                            (eSAFTLocation?)taxValue.SAFTLocation,
                            taxValue.TotalAffected,
                            taxValue.Total,
                            0,
                            null,
                            taxValue.AccountTotalAffected,
                            taxValue.Designation,
                            taxValue.UnitDesignation,
                            taxValue.CalculationType,
                            taxValue.QuantityInBaseUnit,
                            taxValue.EDICodeType
                            );
                        if (taxValue.Behavior == eTaxBehavior.Exempted)
                            documentHeader.TotalTaxesExempted += taxValue.Total;
                        else if (taxValue.Behavior == eTaxBehavior.Reverted)
                            documentHeader.TotalTaxesReverted += taxValue.Total;
                    }
                }
            }
            else
            {
                // Null entries are skipped. Nothing is reset first, so each line passed is added
                // to the totals already on the header and must not have been counted in them
                // before.
                foreach (var documentDetail in newDocumentDetails)
                {
                    if (documentDetail != null)
                    {
                        if (generalConfiguration.DocumentTotalsRoundingType == (byte)eDocumentTotalsRoundingType.WhenClosingDocument)
                            AddDocumentValuesFromDocumentDetailUsingNewRoundSystem(bfCalc, ref documentHeader, documentCurrency, documentDetail);
                        else
                            AddDocumentValuesFromDocumentDetail(bfCalc, ref documentHeader, documentCurrency, documentDetail);
                    }
                }
            }

            // Discount totals are before minus after, in both modes, for example 120 before and
            // 100 after gives 20.
            documentHeader.TotalDiscountsWithoutTaxes = documentHeader.TotalWithoutTaxesBeforeDiscounts - documentHeader.TotalWithoutTaxesAfterDiscounts;
            documentHeader.TotalDiscountsWithTaxes = documentHeader.TotalWithTaxesBeforeDiscounts - documentHeader.TotalWithTaxesAfterDiscounts;

            CompanyDatabase.SubmitChanges();
        }
        /// <summary>
		/// Método para adicionar valores do Documento a partir do Detalhe
		/// </summary>
		private void AddDocumentValuesFromDocumentDetail(BFCalculation bfCalc, ref DorneTia.DocumentHeader documentHeader, DorneTia.Currency documentCurrency, DorneTia.DocumentDetail documentDetail)
        {
            // Menu components leave the header untouched: their prices are the menu line's total
            // shared out. Tare lines subtract, because signal is -1.
            if (documentDetail.InternalType == (byte)eDocumentDetailInternalType.MenuComponent) return;
            int signal = 1;
            if (documentDetail.IsTare) signal = -1;

            // Sums at DocumentRounding. ItemsByDefaultAndTaxesByExcess in the configuration for
            // this kind of document switches some figures to round down, but others always round
            // to nearest.
            decimal documentRounding = documentCurrency.DocumentRounding;
            eRoundingMode roundingMode = eRoundingMode.Nearest;
            if (!documentHeader.PricesIncludeTax)
            {
                if (generalConfiguration.RoundingModeOnDocumentsWithPricesWithTaxesExcluded == (byte)eTaxesApplicationRoundingMode.ItemsByDefaultAndTaxesByExcess)
                {
                    roundingMode = eRoundingMode.Down;
                }
            }
            else
            {
                if (generalConfiguration.RoundingModeOnDocumentsWithPricesWithTaxesIncluded == (byte)eTaxesApplicationRoundingMode.ItemsByDefaultAndTaxesByExcess)
                {
                    roundingMode = eRoundingMode.Down;
                }
            }
            // A line whose before-discount total is 0 but whose unit price is not falls back to
            // unit price times quantity, for example 2.50 times 4 gives 10.
            if ((documentDetail.UnitaryPriceWithoutTaxesBeforeDiscounts != 0) && (documentDetail.TotalWithoutTaxesBeforeDiscounts == 0))
                documentHeader.TotalWithoutTaxesBeforeDiscounts += signal * bfCalc.Round(documentDetail.UnitaryPriceWithoutTaxesBeforeDiscounts * (decimal)documentDetail.QuantityForTotal, documentRounding, roundingMode);
            else
                documentHeader.TotalWithoutTaxesBeforeDiscounts += signal * bfCalc.Round(documentDetail.TotalWithoutTaxesBeforeDiscounts, documentRounding, roundingMode);

            // Without tax, the net after-discount sum grows line by line and Total is rebuilt
            // below; with tax, Total grows by the line gross total less its retention and the net
            // sum is rebuilt below.
            if (!documentHeader.PricesIncludeTax)
                documentHeader.TotalWithoutTaxesAfterDiscounts += signal * bfCalc.Round(documentDetail.TotalWithoutTaxes, documentRounding);
            else
            {
                documentHeader.Total += signal * bfCalc.Round(documentDetail.TotalWithTaxes, documentRounding);
                documentHeader.Total -= signal * bfCalc.Round(documentDetail.TotaRetemptionAtSourceWithoutTaxes, documentRounding);
            }

            if ((documentDetail.UnitaryPriceWithTaxesBeforeDiscounts != 0) && (documentDetail.TotalWithTaxesBeforeDiscounts == 0))
                documentHeader.TotalWithTaxesBeforeDiscounts += signal * bfCalc.Round(documentDetail.UnitaryPriceWithTaxesBeforeDiscounts * (decimal)documentDetail.QuantityForTotal, documentRounding);
            else
                documentHeader.TotalWithTaxesBeforeDiscounts += signal * bfCalc.Round(documentDetail.TotalWithTaxesBeforeDiscounts, documentRounding);

            documentHeader.TotalWithTaxesAfterDiscounts += signal * bfCalc.Round(documentDetail.TotalWithTaxes, documentRounding);

            // The stored document discount value is used when prices exclude tax or the line has
            // its own discounts.
            if ((!documentHeader.PricesIncludeTax) || (documentDetail.DiscountPercentage1 != 0) || (documentDetail.DiscountPercentage2 != 0))
                documentHeader.TotalDocumentDiscountValueWithoutTaxes += signal * bfCalc.Round(documentDetail.DocumentDiscountValueWithoutTaxes, documentRounding);
            else
                // Se o documento tem impostos incluídos, e não existem descontos na linha, o desconto do documento está implícito no preço dos artigos
                // Temos assim que calcular o valor do desconto do documento como a diferença do Total sem impostos, antes e depois dos descontos
                documentHeader.TotalDocumentDiscountValueWithoutTaxes += signal * (bfCalc.Round(documentDetail.TotalWithoutTaxesBeforeDiscounts, documentRounding, roundingMode) - bfCalc.Round(documentDetail.TotalWithoutTaxes, documentRounding, roundingMode));

            // Retention is summed in every mode; the Total formulas below take it back out.
            documentHeader.TotalRetemptionAtSourceWithoutTaxes += signal * bfCalc.Round(documentDetail.TotaRetemptionAtSourceWithoutTaxes, documentRounding);

            // The line's stored tax rows are read once into a list and walked twice: first for the
            // header tax sums, then for the header tax rows.
            List<DorneTia.DocumentDetailTotalTaxesFee> listDocumentDetailTotalTaxes = CompanyDatabase.DocumentDetailTotalTaxesFees.Where(ddttf => ddttf.DocumentDetailID == documentDetail.ID).ToList();

            foreach (DorneTia.DocumentDetailTotalTaxesFee documentDetailTotalTaxesFee in listDocumentDetailTotalTaxes)
            {
                decimal TotalAffectedBeforeDiscounts = bfCalc.Round((documentDetailTotalTaxesFee.TotalAffected + documentDetailTotalTaxesFee.Total), documentRounding);           // forçar a re-arredondar, devido a possiveis casas decimais que não passaram no arredondamento do DocumentDetailTotalTaxesFee

                decimal TotalAffected = bfCalc.Round(documentDetailTotalTaxesFee.TotalAffected, documentRounding, roundingMode);
                // The tax is the rounded base-plus-tax minus the rounded base, so base and tax
                // always add up exactly to the rounded sum of the two, with any rounding
                // difference landing in the tax.
                decimal Total = TotalAffectedBeforeDiscounts - TotalAffected;

                // Behaviours other than these three add nothing to the header sums.
                switch (documentDetailTotalTaxesFee.TaxBehavior)
                {
                    case (byte)eTaxBehavior.Applied:
                        documentHeader.TotalTaxesApplied += signal * Total;
                        break;
                    case (byte)eTaxBehavior.Exempted:
                        documentHeader.TotalTaxesExempted += signal * Total;
                        break;
                    case (byte)eTaxBehavior.Reverted:
                        documentHeader.TotalTaxesReverted += signal * Total;
                        break;
                }
            }

            // Rebuilt after every line from the running sums, so after the last line it reflects
            // them all. Without tax, Total is net plus applied taxes less retention plus shipping
            // net; with tax, the net sum is Total less applied taxes plus retention plus the
            // shipping tax.
            if (!documentHeader.PricesIncludeTax)
                documentHeader.Total = documentHeader.TotalWithoutTaxesAfterDiscounts + documentHeader.TotalTaxesApplied - documentHeader.TotalRetemptionAtSourceWithoutTaxes + documentHeader.TotalHandlingShippingWithoutTaxes;
            else
                documentHeader.TotalWithoutTaxesAfterDiscounts = documentHeader.Total - documentHeader.TotalTaxesApplied + documentHeader.TotalRetemptionAtSourceWithoutTaxes + (documentHeader.TotalHandlingShippingWithTaxes - documentHeader.TotalHandlingShippingWithoutTaxes);

            // A line's retention is carried only by its first percentage tax row, so it is counted
            // once in the header tax rows; every other row passes 0.
            bool firstTax = true;
            foreach (var documentDetailTotalTaxesFee in listDocumentDetailTotalTaxes)
            {
                decimal TotalAffectedBeforeDiscounts = bfCalc.Round((documentDetailTotalTaxesFee.TotalAffected + documentDetailTotalTaxesFee.Total), documentRounding);           // forçar a re-arredondar, devido a possiveis casas decimais que não passaram no arredondamento do DocumentDetailTotalTaxesFee

                decimal TotalAffected = bfCalc.Round(documentDetailTotalTaxesFee.TotalAffected, documentRounding, roundingMode);
                decimal Total = TotalAffectedBeforeDiscounts - TotalAffected;

                // Header tax rows get the same re-rounded base and tax as the sums above, with the
                // line's sign and exemption reason.
                AddDocumentTax(
                    ref documentHeader,
                    documentDetailTotalTaxesFee.TaxFeeID,
                    (eTaxFeeType)documentDetailTotalTaxesFee.Type,
                    (eTaxBehavior)documentDetailTotalTaxesFee.TaxBehavior,
                    signal,
                    documentDetailTotalTaxesFee.Percentage,
                    documentDetailTotalTaxesFee.FixedAmount,
                    (eTaxFeeRateSAFTDesignation)documentDetailTotalTaxesFee.SAFTDesignationID,
                    (eSAFTLocation?)documentDetailTotalTaxesFee.SAFTLocation,
                    TotalAffected,
                    Total,
                    (firstTax && (documentDetailTotalTaxesFee.Type == (byte)eTaxFeeType.Percentage)) ? documentDetail.TotaRetemptionAtSourceWithoutTaxes : 0,
                    documentDetail.TaxExemptionReasonID,
                    documentDetailTotalTaxesFee.AccountTotalAffected,
                    documentDetailTotalTaxesFee.Designation,
                    documentDetailTotalTaxesFee.UnitDesignation,
                    (eTaxFeeRateCalculationType)documentDetailTotalTaxesFee.CalculationType,
                    documentDetailTotalTaxesFee.QuantityInBaseUnit,
                    (eTaxFeeRateEDICodeType?)documentDetailTotalTaxesFee.EDICodeType
                    );

                if (firstTax && (documentDetailTotalTaxesFee.Type == (byte)eTaxFeeType.Percentage))
                    firstTax = false;
            }
        }

        /// <summary>
        /// Used when WhenClosingDocument is set. Line figures round to nearest at ArticleRounding,
        /// and the stored per-tax totals are added as they are, with no re-rounding.
        /// </summary>
        private void AddDocumentValuesFromDocumentDetailUsingNewRoundSystem(BFCalculation bfCalc, ref DorneTia.DocumentHeader documentHeader, DorneTia.Currency documentCurrency, DorneTia.DocumentDetail documentDetail)
        {
            if (documentDetail.InternalType == (byte)eDocumentDetailInternalType.MenuComponent) return;
            int signal = 1;
            if (documentDetail.IsTare) signal = -1;

            decimal documentRounding = documentCurrency.ArticleRounding;
            var roundingMode = eRoundingMode.Nearest;

            // Same fallback as the other helper: a line with a unit price but a zero
            // before-discount total adds unit price times quantity.
            if (documentDetail.UnitaryPriceWithoutTaxesBeforeDiscounts != 0 && documentDetail.TotalWithoutTaxesBeforeDiscounts == 0)
                documentHeader.TotalWithoutTaxesBeforeDiscounts += signal * bfCalc.Round(documentDetail.UnitaryPriceWithoutTaxesBeforeDiscounts * (decimal)documentDetail.QuantityForTotal, documentRounding, roundingMode);
            else
                documentHeader.TotalWithoutTaxesBeforeDiscounts += signal * bfCalc.Round(documentDetail.TotalWithoutTaxesBeforeDiscounts, documentRounding, roundingMode);

            if (!documentHeader.PricesIncludeTax)
                documentHeader.TotalWithoutTaxesAfterDiscounts += signal * bfCalc.Round(documentDetail.TotalWithoutTaxes, documentRounding, roundingMode);
            else
            {
                documentHeader.Total += signal * bfCalc.Round(documentDetail.TotalWithTaxes, documentRounding, roundingMode);
                documentHeader.Total -= signal * bfCalc.Round(documentDetail.TotaRetemptionAtSourceWithoutTaxes, documentRounding, roundingMode);
            }

            if ((documentDetail.UnitaryPriceWithTaxesBeforeDiscounts != 0) && (documentDetail.TotalWithTaxesBeforeDiscounts == 0))
                documentHeader.TotalWithTaxesBeforeDiscounts += signal * bfCalc.Round(documentDetail.UnitaryPriceWithTaxesBeforeDiscounts * (decimal)documentDetail.QuantityForTotal, documentRounding, roundingMode);
            else
                documentHeader.TotalWithTaxesBeforeDiscounts += signal * bfCalc.Round(documentDetail.TotalWithTaxesBeforeDiscounts, documentRounding, roundingMode);

            documentHeader.TotalWithTaxesAfterDiscounts += signal * bfCalc.Round(documentDetail.TotalWithTaxes, documentRounding, roundingMode);

            if ((!documentHeader.PricesIncludeTax) || (documentDetail.DiscountPercentage1 != 0) || (documentDetail.DiscountPercentage2 != 0))
                documentHeader.TotalDocumentDiscountValueWithoutTaxes += signal * bfCalc.Round(documentDetail.DocumentDiscountValueWithoutTaxes, documentRounding, roundingMode);
            else
                // Se o documento tem impostos incluídos, e não existem descontos na linha, o desconto do documento está implícito no preço dos artigos
                // Temos assim que calcular o valor do desconto do documento como a diferença do Total sem impostos, antes e depois dos descontos
                documentHeader.TotalDocumentDiscountValueWithoutTaxes += signal * (bfCalc.Round(documentDetail.TotalWithoutTaxesBeforeDiscounts, documentRounding, roundingMode) - bfCalc.Round(documentDetail.TotalWithoutTaxes, documentRounding, roundingMode));

            // Retention is rounded without passing roundingMode, the only figure in this helper
            // that leaves it out.
            documentHeader.TotalRetemptionAtSourceWithoutTaxes += signal * bfCalc.Round(documentDetail.TotaRetemptionAtSourceWithoutTaxes, documentRounding);

            // Kept as a query rather than a list, so each of the two loops below runs it against
            // the database again.
            var listDocumentDetailTotalTaxes = CompanyDatabase.DocumentDetailTotalTaxesFees.Where(ddttf => ddttf.DocumentDetailID == documentDetail.ID);

            foreach (var documentDetailTotalTaxesFee in listDocumentDetailTotalTaxes)
            {
                switch (documentDetailTotalTaxesFee.TaxBehavior)
                {
                    case (byte)eTaxBehavior.Applied:
                        // Stored tax amounts are added as they are, with no re-rounding of base
                        // plus tax.
                        documentHeader.TotalTaxesApplied += signal * documentDetailTotalTaxesFee.Total;
                        break;
                    case (byte)eTaxBehavior.Exempted:
                        documentHeader.TotalTaxesExempted += signal * documentDetailTotalTaxesFee.Total;
                        break;
                    case (byte)eTaxBehavior.Reverted:
                        documentHeader.TotalTaxesReverted += signal * documentDetailTotalTaxesFee.Total;
                        break;
                }
            }

            // Same rebuild of Total or of the net sum as in the other helper, done after each
            // line.
            if (!documentHeader.PricesIncludeTax)
                documentHeader.Total = documentHeader.TotalWithoutTaxesAfterDiscounts + documentHeader.TotalTaxesApplied - documentHeader.TotalRetemptionAtSourceWithoutTaxes + documentHeader.TotalHandlingShippingWithoutTaxes;
            else
                documentHeader.TotalWithoutTaxesAfterDiscounts = documentHeader.Total - documentHeader.TotalTaxesApplied + documentHeader.TotalRetemptionAtSourceWithoutTaxes + (documentHeader.TotalHandlingShippingWithTaxes - documentHeader.TotalHandlingShippingWithoutTaxes);

            // As in the other helper, only the first percentage tax row of the line carries its
            // retention.
            bool firstTax = true;
            foreach (var documentDetailTotalTaxesFee in listDocumentDetailTotalTaxes)
            {
                AddDocumentTax(
                    ref documentHeader,
                    documentDetailTotalTaxesFee.TaxFeeID,
                    (eTaxFeeType)documentDetailTotalTaxesFee.Type,
                    (eTaxBehavior)documentDetailTotalTaxesFee.TaxBehavior,
                    signal,
                    documentDetailTotalTaxesFee.Percentage,
                    documentDetailTotalTaxesFee.FixedAmount,
                    (eTaxFeeRateSAFTDesignation)documentDetailTotalTaxesFee.SAFTDesignationID,
                    (eSAFTLocation?)documentDetailTotalTaxesFee.SAFTLocation,
                    documentDetailTotalTaxesFee.TotalAffected,
                    documentDetailTotalTaxesFee.Total,
                    (firstTax && (documentDetailTotalTaxesFee.Type == (byte)eTaxFeeType.Percentage)) ? documentDetail.TotaRetemptionAtSourceWithoutTaxes : 0,
                    documentDetail.TaxExemptionReasonID,
                    documentDetailTotalTaxesFee.AccountTotalAffected,
                    documentDetailTotalTaxesFee.Designation,
                    documentDetailTotalTaxesFee.UnitDesignation,
                    (eTaxFeeRateCalculationType)documentDetailTotalTaxesFee.CalculationType,
                    documentDetailTotalTaxesFee.QuantityInBaseUnit,
                    (eTaxFeeRateEDICodeType?)documentDetailTotalTaxesFee.EDICodeType
                    );

                if (firstTax && (documentDetailTotalTaxesFee.Type == (byte)eTaxFeeType.Percentage))
                    firstTax = false;
            }
        }

        /// <summary>
        /// Finds the header tax row whose key fields all match, creating and attaching one when
        /// none does, then adds this line's amounts with the given sign. Percentage and fixed
        /// amount rows add base, tax and retention; informative rows add only the quantity in base
        /// units, and only when one is given.
        /// </summary>
        private void AddDocumentTax(
            ref DorneTia.DocumentHeader documentHeader,
            int taxFeeID,
            eTaxFeeType taxFeeType,
            eTaxBehavior taxBehavior,
            int signal,
            float percentage,
            decimal fixedAmount,
            eTaxFeeRateSAFTDesignation SAFTDesignationID,
            eSAFTLocation? SAFTLocation,
            decimal totalAffected,
            decimal totalAppliedTax,
            decimal totalRetemptionAtSourceWithoutTaxes,
            int? taxExemptionReasonID,
            bool accountTotalAffected,
            string taxFeeRateDesignation,
            string taxFeeRateUnitDesignation,
            eTaxFeeRateCalculationType taxFeeRateCalculationType,
            double? taxFeeRateQuantityInBaseUnit,
            eTaxFeeRateEDICodeType? EDICodeType
        )
        {
            // Any difference in rate, behaviour, designation or exemption reason gives a separate
            // row; for example one tax at two percentages gives two rows. SingleOrDefault throws
            // if two existing rows match.
            DorneTia.DocumentHeaderTotalTaxesFee documentHeaderTotalTaxesFee = documentHeader.DocumentHeaderTotalTaxesFees.Where(
                    dhttf => dhttf.TaxFeeID == taxFeeID &&
                        dhttf.Type == (byte)taxFeeType &&
                        dhttf.Percentage == percentage &&
                        dhttf.FixedAmount == fixedAmount &&
                        dhttf.TaxBehavior == (byte)taxBehavior &&
                        dhttf.SAFTDesignationID == (byte)SAFTDesignationID &&
                        dhttf.SAFTLocation == (byte?)SAFTLocation &&
                        dhttf.TaxExemptionReasonID == taxExemptionReasonID &&
                        dhttf.AccountTotalAffected == accountTotalAffected &&
                        dhttf.Designation == taxFeeRateDesignation &&
                        dhttf.UnitDesignation == taxFeeRateUnitDesignation &&
                        dhttf.CalculationType == (byte)taxFeeRateCalculationType &&
                        dhttf.EDICodeType == (byte?)EDICodeType
                ).SingleOrDefault();

            if (documentHeaderTotalTaxesFee == null)
            {
                documentHeaderTotalTaxesFee = new DorneTia.DocumentHeaderTotalTaxesFee()
                {
                    TaxFeeID = taxFeeID,
                    Type = (byte)taxFeeType,
                    Percentage = percentage,
                    FixedAmount = fixedAmount,
                    TaxBehavior = (byte)taxBehavior,
                    SAFTDesignationID = (byte)SAFTDesignationID,
                    SAFTLocation = (byte?)SAFTLocation,
                    TaxExemptionReasonID = taxExemptionReasonID,
                    AccountTotalAffected = accountTotalAffected,
                    Designation = taxFeeRateDesignation,
                    UnitDesignation = taxFeeRateUnitDesignation,
                    CalculationType = (byte)taxFeeRateCalculationType,
                    EDICodeType = (byte?)EDICodeType
                };

                documentHeader.DocumentHeaderTotalTaxesFees.Add(documentHeaderTotalTaxesFee);
            }

            if (taxFeeType == eTaxFeeType.Percentage || taxFeeType == eTaxFeeType.FixedAmount)
            {
                documentHeaderTotalTaxesFee.TotalAffected += signal * totalAffected;
                documentHeaderTotalTaxesFee.Total += signal * totalAppliedTax;
                // Retention starts from 0 when the row has none yet, so a null stored value does
                // not stop the sum.
                documentHeaderTotalTaxesFee.TotalRetemptionAtSourceWithoutTaxes = documentHeaderTotalTaxesFee.TotalRetemptionAtSourceWithoutTaxes.GetValueOrDefault() + signal * totalRetemptionAtSourceWithoutTaxes;
            }
            else if (taxFeeType == eTaxFeeType.Informative)
            {
                // A null quantity leaves the row unchanged rather than adding 0 to a null total.
                if (taxFeeRateQuantityInBaseUnit.HasValue)
                    documentHeaderTotalTaxesFee.TotalQuantityInBaseUnit = documentHeaderTotalTaxesFee.TotalQuantityInBaseUnit.GetValueOrDefault() + signal * taxFeeRateQuantityInBaseUnit.Value;
            }
        }

        /// <summary>
        /// Copies the header's stored totals and its tax rows into a new totals object without
        /// recalculating anything; TotalCorrection takes TotalLiquidated.
        /// </summary>
        private cDocumentTotals GetDocumentTotals(DorneTia.DocumentHeader documentHeader)
        {
            // Criar o obj com os totais do Doc a partir da informação presente no Header
            cDocumentTotals newDocumentTotals = new cDocumentTotals();

            // Tax rows are queried from the database, so rows not yet submitted on the context are
            // not included.
            foreach (var documentHeaderTotalTaxesFee in CompanyDatabase.DocumentHeaderTotalTaxesFees.Where(dhttf => dhttf.DocumentHeaderID == documentHeader.ID))
            {
                newDocumentTotals.TotalTaxesFees.Add(new cDocumentHeaderTotalTaxesFee(documentHeaderTotalTaxesFee, documentHeaderTotalTaxesFee.TaxFee)); // existe mesmo TaxFee, caso contrário falha na constraint da DB
            }

            newDocumentTotals.PricesIncludeTax = documentHeader.PricesIncludeTax;

            newDocumentTotals.TotalWithoutTaxesBeforeDiscounts = documentHeader.TotalWithoutTaxesBeforeDiscounts;
            newDocumentTotals.TotalWithTaxesBeforeDiscounts = documentHeader.TotalWithTaxesBeforeDiscounts;
            newDocumentTotals.TotalDiscountsWithoutTaxes = documentHeader.TotalDiscountsWithoutTaxes;
            newDocumentTotals.TotalDiscountsWithTaxes = documentHeader.TotalDiscountsWithTaxes;
            newDocumentTotals.TotalDocumentDiscountValueWithoutTaxes = documentHeader.TotalDocumentDiscountValueWithoutTaxes;
            newDocumentTotals.TotalRetemptionAtSourceWithoutTaxes = documentHeader.TotalRetemptionAtSourceWithoutTaxes;
            newDocumentTotals.TotalWithoutTaxesAfterDiscounts = documentHeader.TotalWithoutTaxesAfterDiscounts;
            newDocumentTotals.TotalWithTaxesAfterDiscounts = documentHeader.TotalWithTaxesAfterDiscounts;
            newDocumentTotals.TotalHandlingShippingWithoutTaxes = documentHeader.TotalHandlingShippingWithoutTaxes;
            newDocumentTotals.TotalHandlingShippingWithTaxes = documentHeader.TotalHandlingShippingWithTaxes;
            newDocumentTotals.DirectDiscountAmount = documentHeader.DirectDiscountAmount;
            newDocumentTotals.TotalTaxesApplied = documentHeader.TotalTaxesApplied;
            newDocumentTotals.TotalTaxesExempted = documentHeader.TotalTaxesExempted;
            newDocumentTotals.TotalTaxesReverted = documentHeader.TotalTaxesReverted;
            newDocumentTotals.Total = documentHeader.Total;
            newDocumentTotals.TotalCorrection = documentHeader.TotalLiquidated;

            return newDocumentTotals;
        }

        /// <summary>
        /// Totals only the given lines, leaving out descriptive, canceled and menu component ones.
        /// Only the tax rows and the before-discount totals are filled in. An empty id list gives
        /// empty totals.
        /// </summary>
        private cDocumentTotals GetPartialDocumentTotals(DorneTia.DocumentHeader documentHeader, List<int> detailsIDs)
        {
            cDocumentTotals newDocumentTotals = new cDocumentTotals();

            if (detailsIDs.Any())
            {
                // Pré-carregar a lista de impostos para evitar vários acessos à BD
                Dictionary<int, DorneTia.TaxFee> taxFees = new Dictionary<int, DorneTia.TaxFee>();
                // Every tax is loaded once into a dictionary; the indexer below throws if a line
                // row names a tax that is not there.
                foreach (var taxFee in CompanyDatabase.TaxFees)
                {
                    taxFees.Add(taxFee.ID, taxFee);
                }

                newDocumentTotals.PricesIncludeTax = documentHeader.PricesIncludeTax;
                // The ID filter runs in the database and does not check the header, which only
                // supplies PricesIncludeTax.
                foreach (DorneTia.DocumentDetail documentDetail in CompanyDatabase.DocumentDetails.Where(dd => (!dd.IsDescriptive) && (!dd.IsCanceled) && (dd.InternalType != (byte)eDocumentDetailInternalType.MenuComponent) && detailsIDs.Contains(dd.ID)))
                {
                    int signal = 1;
                    if (documentDetail.IsTare) signal = -1;

                    foreach (DorneTia.DocumentDetailTotalTaxesFee documentDetailTotalTaxesFee in CompanyDatabase.DocumentDetailTotalTaxesFees.Where(ddttf => ddttf.DocumentDetailID == documentDetail.ID))
                    {
                        // Line rows merge into one entry when all the listed fields match;
                        // SingleOrDefault throws if two entries match.
                        var totalTaxesFee = newDocumentTotals.TotalTaxesFees.Where(
                                dhttf => dhttf.TaxFeeID == documentDetailTotalTaxesFee.TaxFeeID &&
                                    dhttf.Percentage == documentDetailTotalTaxesFee.Percentage &&
                                    dhttf.FixedAmount == documentDetailTotalTaxesFee.FixedAmount &&
                                    dhttf.TaxBehavior == documentDetailTotalTaxesFee.TaxBehavior &&
                                    dhttf.SAFTDesignationID == documentDetailTotalTaxesFee.SAFTDesignationID &&
                                    dhttf.AccountTotalAffected == documentDetailTotalTaxesFee.AccountTotalAffected &&
                                    dhttf.Designation == documentDetailTotalTaxesFee.Designation &&
                                    dhttf.UnitDesignation == documentDetailTotalTaxesFee.UnitDesignation &&
                                    dhttf.CalculationType == documentDetailTotalTaxesFee.CalculationType &&
                                    dhttf.EDICodeType == documentDetailTotalTaxesFee.EDICodeType
                            ).SingleOrDefault();

                        if (totalTaxesFee == null)
                        {
                            // A new entry takes its figures from the line row and is then signed,
                            // so tare lines start it with a negative base and tax.
                            totalTaxesFee = new cDocumentHeaderTotalTaxesFee(documentDetailTotalTaxesFee, taxFees[documentDetailTotalTaxesFee.TaxFeeID]);
                            totalTaxesFee.TotalAffected = signal * totalTaxesFee.TotalAffected;
                            totalTaxesFee.Total = signal * totalTaxesFee.Total;
                            newDocumentTotals.TotalTaxesFees.Add(totalTaxesFee);
                        }
                        else
                        {
                            totalTaxesFee.TotalAffected += signal * documentDetailTotalTaxesFee.TotalAffected;
                            totalTaxesFee.Total += signal * documentDetailTotalTaxesFee.Total;
                            // On a merge, the quantity in base units grows only when the line row
                            // has one.
                            if (documentDetailTotalTaxesFee.QuantityInBaseUnit.HasValue)
                                totalTaxesFee.TotalQuantityInBaseUnit = totalTaxesFee.TotalQuantityInBaseUnit.GetValueOrDefault() + signal * documentDetailTotalTaxesFee.QuantityInBaseUnit.Value;
                        }
                    }


                    // Before-discount totals are summed unrounded; rounding happens in
                    // GetRoundedDocumentTotals.
                    newDocumentTotals.TotalWithoutTaxesBeforeDiscounts += signal * documentDetail.TotalWithoutTaxesBeforeDiscounts;
                    newDocumentTotals.TotalWithTaxesBeforeDiscounts += signal * documentDetail.TotalWithTaxesBeforeDiscounts;
                }
            }

            return newDocumentTotals;
        }

        /// <summary>
        /// The total to pay for some lines of a document (a part of a table): their tax rows added
        /// up and rounded with the document currency's rounding, as the document total is. No
        /// lines give 0.
        /// </summary>
        public decimal GetSelectedDocumentDetailsTotal(List<int> documentDetailIDs)
        {
            if (documentDetailIDs == null || !documentDetailIDs.Any())
            {
                return 0;
            }

            // Header and currency come from the first ID's line, so all IDs are expected to be
            // lines of that same document; Single throws if the first ID matches no line.
            int firstID = documentDetailIDs.First();
            DorneTia.DocumentHeader documentHeader = (from dd in CompanyDatabase.DocumentDetails
                                                      join dh in CompanyDatabase.DocumentHeaders on dd.DocumentHeaderID equals dh.ID
                                                      where dd.ID == firstID
                                                      select dh).Single();
            DorneTia.Currency documentCurrency = new BFCurrency(CompanyDatabase).GetCurrencyInfo(documentHeader.DocumentCurrencyID);

            // The returned Total is the rounded counted bases plus applied taxes of the selected
            // lines, as GetRoundedDocumentTotals builds it.
            return GetRoundedDocumentTotals(GetPartialDocumentTotals(documentHeader, documentDetailIDs), documentCurrency.DocumentRounding).Total;
        }

        /// <summary>
        /// Loads the header by ID, with Single throwing when it is missing, and returns totals
        /// rebuilt and rounded from its stored tax rows.
        /// </summary>
        public cDocumentTotals GetRoundedDocumentTotals(Int32 documentHeaderID, decimal documentRounding)
        {
            DorneTia.DocumentHeader documentHeader = CompanyDatabase.DocumentHeaders.Where(dh => dh.ID == documentHeaderID).Single();
            return GetRoundedDocumentTotals(documentHeader, documentRounding);
        }

        public cDocumentTotals GetRoundedDocumentTotals(DorneTia.DocumentHeader documentHeader, decimal documentRounding)
        {
            cDocumentTotals rawDocumentTotals = GetDocumentTotals(documentHeader);
            return GetRoundedDocumentTotals(rawDocumentTotals, documentRounding);
        }

        /// <summary>
        /// Rounds a totals object in place and returns that same object. Before-discount totals,
        /// discounts with taxes and retention are only rounded; the after-discount totals, tax sums
        /// and Total are reset and rebuilt from the rounded tax rows.
        /// </summary>
        private cDocumentTotals GetRoundedDocumentTotals(cDocumentTotals documentTotals, decimal documentRounding)
        {
            BFCalculation bfCalc = new BFCalculation(CompanyDatabase, generalConfiguration);

            #region Arredondamentos dos totais

            //Totais que não dependem do Rounding do documento
            documentTotals.TotalWithoutTaxesBeforeDiscounts = bfCalc.Round(documentTotals.TotalWithoutTaxesBeforeDiscounts, documentRounding);
            documentTotals.TotalWithTaxesBeforeDiscounts = bfCalc.Round(documentTotals.TotalWithTaxesBeforeDiscounts, documentRounding);

            documentTotals.TotalDiscountsWithTaxes = bfCalc.Round(documentTotals.TotalDiscountsWithTaxes, documentRounding);
            documentTotals.TotalRetemptionAtSourceWithoutTaxes = bfCalc.Round(documentTotals.TotalRetemptionAtSourceWithoutTaxes, documentRounding);

            //tem de se inicializar a 0 os restantes totais
            documentTotals.TotalWithoutTaxesAfterDiscounts = 0;
            documentTotals.TotalTaxesApplied = 0;
            documentTotals.TotalTaxesExempted = 0;
            documentTotals.TotalTaxesReverted = 0;
            documentTotals.Total = 0;
            documentTotals.TotalCorrection = 0;
            documentTotals.TotalWithTaxesAfterDiscounts = 0;

            // Arredondar os impostos e colocar os signals totais a 0           
            foreach (cDocumentHeaderTotalTaxesFee thInternal in documentTotals.TotalTaxesFees)
            {
                // Prices without tax round base and tax each on its own; prices with tax keep base
                // plus tax equal to their rounded sum, with the tax taking the difference.
                if (!documentTotals.PricesIncludeTax)
                {
                    thInternal.TotalAffected = bfCalc.Round(thInternal.TotalAffected, documentRounding);
                    thInternal.Total = bfCalc.Round(thInternal.Total, documentRounding);
                }
                else
                {
                    decimal TotalAffectedBeforeRounding = bfCalc.Round(thInternal.TotalAffected + thInternal.Total, documentRounding);           // forçar  a re-arredondar, devido a possiveis casas decimais que não passaram no arredondamento do Document Total Tax Fee

                    thInternal.TotalAffected = bfCalc.Round(thInternal.TotalAffected, documentRounding);
                    thInternal.Total = TotalAffectedBeforeRounding - thInternal.TotalAffected;
                }

                // A base reaches the net, gross and grand totals only through rows flagged
                // AccountTotalAffected.
                if (thInternal.AccountTotalAffected)
                {
                    documentTotals.TotalWithoutTaxesAfterDiscounts += thInternal.TotalAffected;
                    documentTotals.Total += thInternal.TotalAffected;
                    documentTotals.TotalWithTaxesAfterDiscounts += thInternal.TotalAffected;
                }

                // Applied taxes add to the applied sum, Total and the gross after-discount total;
                // exempted and reverted taxes only to their own sums.
                if (thInternal.TaxBehavior == (byte)eTaxBehavior.Applied)
                {
                    documentTotals.TotalTaxesApplied += thInternal.Total;
                    documentTotals.Total += thInternal.Total;
                    documentTotals.TotalWithTaxesAfterDiscounts += thInternal.Total;
                }
                else if (thInternal.TaxBehavior == (byte)eTaxBehavior.Exempted)
                {
                    documentTotals.TotalTaxesExempted += thInternal.Total;
                }
                else if (thInternal.TaxBehavior == (byte)eTaxBehavior.Reverted)
                {
                    documentTotals.TotalTaxesReverted += thInternal.Total;
                }
            }

            //Retirar o valor da retenção sem taxas aos valores já recalculados
            documentTotals.Total -= documentTotals.TotalRetemptionAtSourceWithoutTaxes;
            // Shipping net and gross are taken back out of the after-discount totals, while Total
            // keeps them.
            documentTotals.TotalWithoutTaxesAfterDiscounts -= documentTotals.TotalHandlingShippingWithoutTaxes;
            documentTotals.TotalWithTaxesAfterDiscounts -= documentTotals.TotalHandlingShippingWithTaxes;

            // When the two discount totals differ, both are rounded and the overall one is
            // recomputed as before minus after; when they are equal and not zero, both become
            // before minus after, rounded; when both are 0 they stay.
            if (documentTotals.TotalDiscountsWithoutTaxes != documentTotals.TotalDocumentDiscountValueWithoutTaxes)
            {
                documentTotals.TotalDocumentDiscountValueWithoutTaxes = bfCalc.Round(documentTotals.TotalDocumentDiscountValueWithoutTaxes, documentRounding);
                documentTotals.TotalDiscountsWithoutTaxes = bfCalc.Round(documentTotals.TotalWithoutTaxesBeforeDiscounts - documentTotals.TotalWithoutTaxesAfterDiscounts, documentRounding);
            }
            else if (documentTotals.TotalDocumentDiscountValueWithoutTaxes != decimal.Zero)
            {
                documentTotals.TotalDocumentDiscountValueWithoutTaxes = bfCalc.Round((documentTotals.TotalWithoutTaxesBeforeDiscounts - documentTotals.TotalWithoutTaxesAfterDiscounts), documentRounding);
                documentTotals.TotalDiscountsWithoutTaxes = documentTotals.TotalDocumentDiscountValueWithoutTaxes; /* Antes o valor TotalDocumentDiscountValueWithoutTaxes era arredondado no (bfCalc.GenericCalculation) */
            }
            /* Elseif (documentTotals.TotalDocumentDiscountValueWithoutTaxes = decimal.Zero), mantém se o valor TotalDocumentDiscountValueWithoutTaxes ja arredondado no (bfCalc.GenericCalculation). */

            #endregion

            return documentTotals;
        }

        /// <summary>
        /// Writes every total back onto the header and updates base and tax of each existing header
        /// tax row from the entry with the same ID; Single throws unless exactly one entry has that
        /// ID. No rows are added or removed and nothing is submitted.
        /// </summary>
        public void UpdateTotalsInDocument(cDocumentTotals documentTotals, DorneTia.DocumentHeader documentHeader)
        {
            documentHeader.TotalWithoutTaxesBeforeDiscounts = documentTotals.TotalWithoutTaxesBeforeDiscounts;
            documentHeader.TotalWithTaxesBeforeDiscounts = documentTotals.TotalWithTaxesBeforeDiscounts;
            documentHeader.TotalDiscountsWithoutTaxes = documentTotals.TotalDiscountsWithoutTaxes;
            documentHeader.TotalDiscountsWithTaxes = documentTotals.TotalDiscountsWithTaxes;
            documentHeader.TotalDocumentDiscountValueWithoutTaxes = documentTotals.TotalDocumentDiscountValueWithoutTaxes;
            documentHeader.TotalRetemptionAtSourceWithoutTaxes = documentTotals.TotalRetemptionAtSourceWithoutTaxes;
            documentHeader.TotalWithoutTaxesAfterDiscounts = documentTotals.TotalWithoutTaxesAfterDiscounts;
            documentHeader.TotalWithTaxesAfterDiscounts = documentTotals.TotalWithTaxesAfterDiscounts;
            documentHeader.TotalHandlingShippingWithoutTaxes = documentTotals.TotalHandlingShippingWithoutTaxes;
            documentHeader.TotalHandlingShippingWithTaxes = documentTotals.TotalHandlingShippingWithTaxes;
            documentHeader.DirectDiscountAmount = documentTotals.DirectDiscountAmount;
            documentHeader.TotalTaxesApplied = documentTotals.TotalTaxesApplied;
            documentHeader.TotalTaxesExempted = documentTotals.TotalTaxesExempted;
            documentHeader.TotalTaxesReverted = documentTotals.TotalTaxesReverted;
            documentHeader.Total = documentTotals.Total;
            documentHeader.TotalCorrection = documentTotals.TotalCorrection;

            foreach (DorneTia.DocumentHeaderTotalTaxesFee documentHeaderTotalTaxesFee in documentHeader.DocumentHeaderTotalTaxesFees)
            {
                cDocumentHeaderTotalTaxesFee tfCalculatedInDocumentTotal = documentTotals.TotalTaxesFees.Where(ttf => ttf.ID == documentHeaderTotalTaxesFee.ID).Single();
                documentHeaderTotalTaxesFee.TotalAffected = tfCalculatedInDocumentTotal.TotalAffected;
                documentHeaderTotalTaxesFee.Total = tfCalculatedInDocumentTotal.Total;
            }
        }

        /// <summary>
        /// Fills whichever tip field is missing from the other, based on the header Total: a
        /// percentage without a value gives a value at the currency's DocumentDecimals, and a value
        /// without a percentage gives a percentage. When both or neither are set nothing changes,
        /// and 0 counts as not set.
        /// </summary>
        public void CalculateTip(ref DorneTia.DocumentHeader documentHeader)
        {
            int documentCurrencyID = documentHeader.DocumentCurrencyID;
            // Single throws when the currency ID matches no row.
            var documentCurrency = CompanyDatabase.Currencies.Single(c => c.ID == documentCurrencyID);
            BFCalculation bfCalc = new BFCalculation(CompanyDatabase, generalConfiguration);

            if ((documentHeader.POSTipPercentage != null && documentHeader.POSTipPercentage != 0) && (documentHeader.POSTipValue == null || documentHeader.POSTipValue == 0))
            {
                documentHeader.POSTipValue = bfCalc.CalculateValueFromPercentage(documentHeader.Total, (float)documentHeader.POSTipPercentage, documentCurrency.DocumentDecimals);
            }
            else if ((documentHeader.POSTipValue != null && documentHeader.POSTipValue != 0) && (documentHeader.POSTipPercentage == null || documentHeader.POSTipPercentage == 0))
            {
                documentHeader.POSTipPercentage = bfCalc.CalculatePercentageFromValues(documentHeader.Total, (decimal)documentHeader.POSTipValue);
            }
        }
    }
}
