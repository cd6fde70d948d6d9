/*
 * Turns one parsed import row into an Article XML element, resolving reference data from
 * CompanyDatabase as it goes. It matches the internal and external tax fees and rates first. It
 * then resolves the family chain (family, sub-family, sub-sub-family and sub-sub-sub-family) by
 * code or designation, inserting and submitting any missing level at once, with each level scoped
 * to the one above. The resolved codes, prices, units, remarks, exemption reason, bar code, tax
 * and entity elements are appended as text and parsed into an XmlDocument at the end, after any
 * new families have already been submitted.
 */
using System;
using System.Data.Linq.SqlClient;
using System.Data.SqlClient;
using System.Linq;
using System.ServiceModel;
using System.Text;
using System.Transactions;
using System.Xml;
using DorneTia;
using Resource = Web.ResourceTools.cResource;

namespace Web.BusinessFunctions
{
    #region Import / Export
    public partial class BFImportExport
    {
        /// <summary>
        /// Reads the row through the eImportArticleField indices. Code and Designation are indexed
        /// without a length check, so the array must reach at least those positions; the other
        /// direct reads are guarded by a Length test. Resource supplies the default tax fee code,
        /// the designation formats for created families and the exemption reason replacement text.
        /// The returned node is the root of a freshly loaded document.
        /// </summary>
        private XmlElement GetArticleXmlElement(string[] fields, ResourceTools.cResource Resource)
        {
            // default 'internal' tax fee
            TaxFee internalTaxFee = null;
            // The field must exist and be non-empty. The match ignores case and surrounding spaces
            // on both sides and considers only active fees, taking the first hit if several codes
            // collide after trimming.
            if (fields.Length > eImportArticleField.InternalTaxFee &&
                !string.IsNullOrEmpty(fields[eImportArticleField.InternalTaxFee]))
            {
                // LINQ to SQL runs this as a database query, so the comparison happens in SQL
                // against the trimmed, lower-cased field text.
                internalTaxFee = (from tf in CompanyDatabase.TaxFees
                                  where tf.IsActive &&
                                        tf.Code.ToLower().Trim() == fields[eImportArticleField.InternalTaxFee].ToLower().Trim()
                                  select tf)
                                        .FirstOrDefault();
            }
            // Used both when the field is absent and when it names no active fee. This fallback
            // compares the code exactly and has no IsActive filter.
            if (internalTaxFee == null)
            {
                internalTaxFee = (from tf in CompanyDatabase.TaxFees
                                  where tf.Code == Resource.GetString("DefaultTaxFeeCode")
                                  select tf).FirstOrDefault();
            }
            TaxFeeRate internalTaxFeeRate = null;
            // A rate is looked up only when a fee was resolved. With no fee, internalTaxFeeRate
            // stays null and the Normal fallback below is skipped too.
            if (internalTaxFee != null)
            {
                if (fields.Length > eImportArticleField.InternalTaxFeeRate &&
                    !string.IsNullOrEmpty(fields[eImportArticleField.InternalTaxFeeRate]))
                {
                    // Type 1 fees are matched on FixedAmount and every other type on Percentage,
                    // so the same text is parsed as decimal or double depending on the fee. Text
                    // that fails to parse leaves the rate null instead of raising.
                    if (internalTaxFee.Type == 1)   // Fixed Tax
                    {
                        decimal fixedAmount;
                        // TryParse uses the current culture, so the decimal separator in the file
                        // must match it; "0.50" and "0,50" are read differently under different
                        // cultures.
                        if (Decimal.TryParse(fields[eImportArticleField.InternalTaxFeeRate], out fixedAmount))
                        {
                            // The first rate of this fee with an equal FixedAmount wins. With
                            // several equal rates and no orderby, which row the database returns
                            // first is not fixed.
                            internalTaxFeeRate = (from tfr in CompanyDatabase.TaxFeeRates
                                                  where tfr.TaxFeeID == internalTaxFee.ID &&
                                                        tfr.FixedAmount == fixedAmount
                                                  select tfr).FirstOrDefault();
                        }
                    }
                    else
                    {
                        double percentage;
                        // The parsed double is compared for exact equality with the stored
                        // Percentage, so "23" matches a stored 23 but "23.0001" matches nothing.
                        if (Double.TryParse(fields[eImportArticleField.InternalTaxFeeRate], out percentage))
                        {
                            internalTaxFeeRate = (from tfr in CompanyDatabase.TaxFeeRates
                                                  where tfr.TaxFeeID == internalTaxFee.ID &&
                                                        tfr.Percentage == percentage
                                                  select tfr).FirstOrDefault();
                        }
                    }
                }
            }
            // default 'external' tax fee
            TaxFee externalTaxFee = null;
            TaxFeeRate externalTaxFeeRate = null;
            // Unlike the internal fee there is no default. An absent, empty or unmatched field
            // leaves both externalTaxFee and externalTaxFeeRate null.
            if (fields.Length > eImportArticleField.ExternalTaxFee &&
                !string.IsNullOrEmpty(fields[eImportArticleField.ExternalTaxFee]))
            {
                externalTaxFee = (from tf in CompanyDatabase.TaxFees
                                  where tf.IsActive &&
                                        tf.Code.ToLower().Trim() == fields[eImportArticleField.ExternalTaxFee].ToLower().Trim()
                                  select tf)
                                        .FirstOrDefault();
                if (externalTaxFee != null)
                {
                    if (fields.Length > eImportArticleField.ExternalTaxFeeRate &&
                        !string.IsNullOrEmpty(fields[eImportArticleField.ExternalTaxFeeRate]))
                    {
                        // This is the same fixed-or-percentage split as for the internal rate,
                        // applied to the external rate field.
                        if (externalTaxFee.Type == 1)   // Fixed Tax
                        {
                            decimal fixedAmount;
                            if (Decimal.TryParse(fields[eImportArticleField.ExternalTaxFeeRate], out fixedAmount))
                            {
                                externalTaxFeeRate = (from tfr in CompanyDatabase.TaxFeeRates
                                                      where tfr.TaxFeeID == externalTaxFee.ID &&
                                                            tfr.FixedAmount == fixedAmount
                                                      select tfr).FirstOrDefault();
                            }
                        }
                        else
                        {
                            double percentage;
                            if (Double.TryParse(fields[eImportArticleField.ExternalTaxFeeRate], out percentage))
                            {
                                // Uses exact double equality, as for the internal percentage.
                                externalTaxFeeRate = (from tfr in CompanyDatabase.TaxFeeRates
                                                      where tfr.TaxFeeID == externalTaxFee.ID &&
                                                            tfr.Percentage == percentage
                                                      select tfr).FirstOrDefault();
                            }
                        }
                    }
                }
            }

            // if no tax fee rate is defined for internal or external, use the first internal tax fee rate with SAFT designation 'IVA23'
            if (internalTaxFee != null && internalTaxFeeRate == null && externalTaxFeeRate == null)
            {
                // Runs only when an internal fee exists and neither rate resolved. If an external
                // rate was found, the internal rate stays null even when its field was empty. It
                // picks the first rate of that fee whose SAFTDesignationID equals the Normal enum
                // value.
                internalTaxFeeRate = (from tfr in CompanyDatabase.TaxFeeRates
                                      where tfr.TaxFeeID == internalTaxFee.ID &&
                                            tfr.SAFTDesignationID == (byte)eTaxFeeRateSAFTDesignation.Normal
                                      select tfr)
                                        .FirstOrDefault();
            }
            // The starting value is the family with code 9999. It survives only when the Family
            // field is missing or empty; any non-empty field replaces it with a lookup or a newly
            // created family. If no such family exists and the field is empty, family stays null,
            // so FamilyCode and every sub-family level are omitted.
            var family = (from f in CompanyDatabase.Families
                          where f.FamilyCode == 9999
                          select f).FirstOrDefault();

            if (fields.Length > eImportArticleField.Family &&
                !string.IsNullOrEmpty(fields[eImportArticleField.Family]))
            {
                int familyCode;
                int previousFamilyCode = 0;
                string familyDesignation = "";
                // A numeric field is treated as a FamilyCode and anything else as an exact
                // Designation. Only the numeric path keeps the number for reuse, and only the text
                // path keeps the text as the new designation.
                if (!int.TryParse(fields[eImportArticleField.Family], out familyCode))
                {
                    family = (from f in CompanyDatabase.Families
                              where f.Designation == fields[eImportArticleField.Family]
                              select f).FirstOrDefault();
                    familyDesignation = fields[eImportArticleField.Family];
                }
                else
                {
                    // A numeric field is matched against FamilyCode only, never against a
                    // designation that happens to be numeric.
                    family = (from f in CompanyDatabase.Families
                              where f.FamilyCode == familyCode
                              select f).FirstOrDefault();
                    previousFamilyCode = familyCode;
                }
                if (family == null)
                {
                    // Reached for a designation that matched nothing, or for a numeric code of 0.
                    // A non-zero numeric code that matched nothing is reused as the new family's
                    // code.
                    if (previousFamilyCode == 0)
                    {
                        previousFamilyCode = (from f in CompanyDatabase.Families
                                              orderby f.FamilyCode descending
                                              select f)
                                                  .FirstOrDefault()?.FamilyCode ?? 0;
                        // The +1 comes after the ?? fallback, so a highest code of 12 gives 13 and
                        // an empty Families table gives 1.
                        previousFamilyCode += 1;
                    }
                    // A numeric code never carries a designation, so its new family is named from
                    // the resource format with the code as argument.
                    if (string.IsNullOrEmpty(familyDesignation))
                    {
                        familyDesignation = Resource.GetFormatedString(
                            "ArticlesImportNewFamilyDesignationFormat",
                            previousFamilyCode);
                    }
                    // create new family with maximum discount % fields set to 100
                    family = new Family
                    {
                        FamilyCode = previousFamilyCode,
                        Designation = familyDesignation,
                        IsActive = true,
                        LastChangeDate = DateTime.Now,
                        MaximumDiscountPercentage1 = 100,
                        MaximumDiscountPercentage2 = 100,
                        MaximumDiscountPercentage3 = 100,
                        MaximumDiscountPercentage4 = 100,
                        MaximumDiscountPercentage5 = 100,
                        MaximumDiscountPercentage6 = 100,
                        MaximumDiscountPercentage7 = 100,
                        MaximumDiscountPercentage8 = 100,
                        MaximumDiscountPercentage9 = 100,
                        MaximumDiscountPercentageExtra = 100,
                        MaximumDiscountPercentageHold = 100
                    };
                    // Submitted immediately so family.ID is set before it is used for the
                    // FamilyTaxFee link and as the parent key of the sub-family levels below.
                    CompanyDatabase.Families.InsertOnSubmit(family);
                    CompanyDatabase.SubmitChanges();
                    // Only families created here get a tax link; an existing family is left
                    // unchanged even when a rate was resolved.
                    if (internalTaxFeeRate != null)
                    {
                        // The new family is linked to the internal rate for internal use only. The
                        // external rate is never linked here.
                        CompanyDatabase.FamilyTaxFees.InsertOnSubmit(new FamilyTaxFee
                        {
                            FamilyID = family.ID,
                            TaxFeeRateID = internalTaxFeeRate.ID,
                            TaxUse = (byte)eTaxUse.Internal
                        });
                        CompanyDatabase.SubmitChanges();
                    }
                }
            }

            // Markup and values are concatenated as plain text, and the result is checked for
            // well-formedness only when LoadXml parses it at the end.
            var articleXmlElementText = new StringBuilder();
            articleXmlElementText.Append("<Article>");
            // Code (mandatory)
            articleXmlElementText.Append(" <ArticleCode>" + xmlTools.GetSafeXML(fields[eImportArticleField.Code]) + "</ArticleCode>");
            // Designation (mandatory)
            articleXmlElementText.Append(" <Designation>" + xmlTools.GetSafeXML(fields[eImportArticleField.Designation], 50) + "</Designation>");
            // ArticleType (mandatory)
            articleXmlElementText.Append(
                GetFieldElement<string>(
                    fields,
                    eImportArticleField.Type,
                    "ArticleType",
                    value =>
                    {
                        // The TryParse result is ignored: on failure parsedValue is eArticleType's
                        // zero value, so unrecognised text is written as that member's name.
                        // Matching is case-sensitive, and a numeric string parses to that number
                        // even if it is not a defined member.
                        Enum.TryParse(value, out eArticleType parsedValue);
                        return parsedValue.ToString();
                    }));
            // Family (mandatory). Create it if it does not exist
            if (family != null)
            {
                // Emitted only when a family was resolved or created; otherwise the article XML
                // has no FamilyCode.
                articleXmlElementText.Append($" <FamilyCode>{family.FamilyCode}</FamilyCode>");
            }
            // SubFamily. Create it if it does not exist
            SubFamily subFamily = null;
            // The levels chain: each runs only when its parent resolved, so a missing family also
            // suppresses the sub-family and everything below it.
            if (family != null && fields.Length > eImportArticleField.SubFamily && !string.IsNullOrEmpty(fields[eImportArticleField.SubFamily]))
            {
                int subFamilyCode;
                int previousSubFamilyCode = 0;
                string subFamilyDesignation = "";
                // Lookups are scoped to family.ID, so the same sub-family code or designation
                // under another family never matches.
                if (!int.TryParse(fields[eImportArticleField.SubFamily], out subFamilyCode))
                {
                    subFamily = (from sf in CompanyDatabase.SubFamilies
                                 where sf.FamilyID == family.ID &&
                                       sf.Designation == fields[eImportArticleField.SubFamily]
                                 select sf).FirstOrDefault();
                    subFamilyDesignation = fields[eImportArticleField.SubFamily];
                }
                else
                {
                    // The numeric path here matches on Code within this family only.
                    subFamily = (from sf in CompanyDatabase.SubFamilies
                                where sf.FamilyID == family.ID &&
                                      sf.Code == subFamilyCode
                                select sf).FirstOrDefault();
                    previousSubFamilyCode = subFamilyCode;
                }
                if (subFamily == null)
                {
                    if (previousSubFamilyCode == 0)
                    {
                        // Numbering is per parent: the highest Code among this family's
                        // sub-families plus one, starting at 1 when the family has none.
                        previousSubFamilyCode = (from sf in CompanyDatabase.SubFamilies
                                                 where sf.FamilyID == family.ID
                                                 orderby sf.Code descending
                                                 select sf)
                                                     .FirstOrDefault()?.Code ?? 0;
                        previousSubFamilyCode += 1;
                    }
                    if (string.IsNullOrEmpty(subFamilyDesignation))
                    {
                        subFamilyDesignation = Resource.GetFormatedString(
                            "ArticlesImportNewSubFamilyDesignationFormat",
                            previousSubFamilyCode);
                    }
                    // A new sub-family gets only FamilyID, Code and Designation. Unlike a new
                    // family, no active flag, date or discount limits are set here.
                    subFamily = new SubFamily
                    {
                        FamilyID = family.ID,
                        Code = previousSubFamilyCode,
                        Designation = subFamilyDesignation
                    };
                    CompanyDatabase.SubFamilies.InsertOnSubmit(subFamily);
                    // Submitted at once because subFamily.ID becomes the parent key for the next
                    // level.
                    CompanyDatabase.SubmitChanges();
                }
                if (subFamily != null)
                {
                    articleXmlElementText.Append($" <SubFamilyCode>{subFamily.Code}</SubFamilyCode>");
                }
            }
            // SubSubFamily. Create it if it does not exist
            SubSubFamily subSubFamily = null;
            if (subFamily != null && fields.Length > eImportArticleField.SubSubFamily &&
                !string.IsNullOrEmpty(fields[eImportArticleField.SubSubFamily]))
            {
                int subSubFamilyCode;
                int previousSubSubFamilyCode = 0;
                string subSubFamilyDesignation = "";
                if (!int.TryParse(fields[eImportArticleField.SubSubFamily], out subSubFamilyCode))
                {
                    // Uses the same code-or-designation rule as the levels above, scoped to
                    // subFamily.ID.
                    subSubFamily = (from ssf in CompanyDatabase.SubSubFamilies
                                    where ssf.SubFamilyID == subFamily.ID &&
                                          ssf.Designation == fields[eImportArticleField.SubSubFamily]
                                    select ssf).FirstOrDefault();
                    subSubFamilyDesignation = fields[eImportArticleField.SubSubFamily];
                }
                else
                {
                    subSubFamily = (from ssf in CompanyDatabase.SubSubFamilies
                                   where ssf.SubFamilyID == subFamily.ID &&
                                         ssf.Code == subSubFamilyCode
                                   select ssf).FirstOrDefault();
                    previousSubSubFamilyCode = subSubFamilyCode;
                }
                if (subSubFamily == null)
                {
                    if (previousSubSubFamilyCode == 0)
                    {
                        // Numbered per sub-family; for example, existing codes 1, 2 and 5 under
                        // this sub-family give 6.
                        previousSubSubFamilyCode = (from ssf in CompanyDatabase.SubSubFamilies
                                                    where ssf.SubFamilyID == subFamily.ID
                                                    orderby ssf.Code descending
                                                    select ssf)
                                                        .FirstOrDefault()?.Code ?? 0;
                        previousSubSubFamilyCode += 1;
                    }
                    if (string.IsNullOrEmpty(subSubFamilyDesignation))
                    {
                        subSubFamilyDesignation = Resource.GetFormatedString(
                            "ArticlesImportNewSubSubFamilyDesignationFormat",
                            previousSubSubFamilyCode);
                    }
                    subSubFamily = new SubSubFamily
                    {
                        SubFamilyID = subFamily.ID,
                        Code = previousSubSubFamilyCode,
                        Designation = subSubFamilyDesignation
                    };
                    CompanyDatabase.SubSubFamilies.InsertOnSubmit(subSubFamily);
                    // Submitted so subSubFamily.ID is available as the parent of the deepest
                    // level.
                    CompanyDatabase.SubmitChanges();
                }
                if (subSubFamily != null)
                {
                    articleXmlElementText.Append($" <SubSubFamilyCode>{subSubFamily.Code}</SubSubFamilyCode>");
                }
            }
            //SubSubSubFamily. Create it if it does not exist
            SubSubSubFamily subSubSubFamily = null;
            if (subSubFamily != null && fields.Length > eImportArticleField.SubSubSubFamily &&
                !string.IsNullOrEmpty(fields[eImportArticleField.SubSubSubFamily]))
            {
                int subSubSubFamilyCode;
                int previousSubSubSubFamilyCode = 0;
                string subSubSubFamilyDesignation = "";
                if (!int.TryParse(fields[eImportArticleField.SubSubSubFamily], out subSubSubFamilyCode))
                {
                    // The deepest level mirrors the others, scoped to subSubFamily.ID, and has no
                    // child level to feed.
                    subSubSubFamily = (from sssf in CompanyDatabase.SubSubSubFamilies
                                       where sssf.SubSubFamilyID == subSubFamily.ID &&
                                             sssf.Designation == fields[eImportArticleField.SubSubSubFamily]
                                       select sssf).FirstOrDefault();
                    subSubSubFamilyDesignation = fields[eImportArticleField.SubSubSubFamily];
                }
                else
                {
                    subSubSubFamily = (from sssf in CompanyDatabase.SubSubSubFamilies
                                       where sssf.SubSubFamilyID == subSubFamily.ID &&
                                             sssf.Code == subSubSubFamilyCode
                                       select sssf).FirstOrDefault();
                    previousSubSubSubFamilyCode = subSubSubFamilyCode;
                }
                if (subSubSubFamily == null)
                {
                    if (previousSubSubSubFamilyCode == 0)
                    {
                        // Numbered per sub-sub-family, starting at 1 when it has no children yet.
                        previousSubSubSubFamilyCode = (from sssf in CompanyDatabase.SubSubSubFamilies
                                                       where sssf.SubSubFamilyID == subSubFamily.ID
                                                       orderby sssf.Code descending
                                                       select sssf)
                                                            .FirstOrDefault()?.Code ?? 0;
                        previousSubSubSubFamilyCode += 1;
                    }
                    if (string.IsNullOrEmpty(subSubSubFamilyDesignation))
                    {
                        subSubSubFamilyDesignation = Resource.GetFormatedString(
                            "ArticlesImportNewSubSubSubFamilyDesignationFormat",
                            previousSubSubSubFamilyCode);
                    }
                    subSubSubFamily = new SubSubSubFamily
                    {
                        SubSubFamilyID = subSubFamily.ID,
                        Code = previousSubSubSubFamilyCode,
                        Designation = subSubSubFamilyDesignation
                    };
                    CompanyDatabase.SubSubSubFamilies.InsertOnSubmit(subSubSubFamily);
                    CompanyDatabase.SubmitChanges();
                }
                if (subSubSubFamily != null)
                {
                    articleXmlElementText.Append($" <SubSubSubFamilyCode>{subSubSubFamily.Code}</SubSubSubFamilyCode>");
                }
            }
            // Prices (mandatory)
            var pricesXmlElement = "<Prices>";
            // The Price block is written only when the row reaches the GrossCostPrice index;
            // otherwise an empty Prices element is still appended.
            if (fields.Length > eImportArticleField.GrossCostPrice)
            {
                string sellUnitCode = GetFieldValue(fields, eImportArticleField.SellUnit);
                double sellUnitAbsoluteValue = 1;
                // SingleOrDefault throws if more than one unit shares the code. An unknown or
                // missing sell unit leaves the factor at 1, so prices pass through unscaled.
                Unit sellUnit = CompanyDatabase.Units.SingleOrDefault(u => u.UnitCode == sellUnitCode);
                if (sellUnit != null)
                {
                    sellUnitAbsoluteValue = sellUnit.AbsoluteValue;
                }
                // Cost prices
                pricesXmlElement += "<Price>";
                // Cost prices are written without the sell-unit factor.
                pricesXmlElement += GetFieldElement<decimal>(fields, eImportArticleField.GrossCostPrice, "GrossCostPrice");
                pricesXmlElement += GetFieldElement<decimal>(fields, eImportArticleField.NetCostPrice, "NetCostPrice");
                // Sales Prices (without taxes), scaled by the sell unit's absolute value
                pricesXmlElement += GetFieldElement<decimal>(fields, eImportArticleField.SalesPrice1WithoutTaxes, "SalesPrice1WithoutTaxesFees", value => ((decimal)((double)value * sellUnitAbsoluteValue)).ToString());
                pricesXmlElement += GetFieldElement<decimal>(fields, eImportArticleField.SalesPrice2WithoutTaxes, "SalesPrice2WithoutTaxesFees", value => ((decimal)((double)value * sellUnitAbsoluteValue)).ToString());
                pricesXmlElement += GetFieldElement<decimal>(fields, eImportArticleField.SalesPrice3WithoutTaxes, "SalesPrice3WithoutTaxesFees", value => ((decimal)((double)value * sellUnitAbsoluteValue)).ToString());
                pricesXmlElement += GetFieldElement<decimal>(fields, eImportArticleField.SalesPrice4WithoutTaxes, "SalesPrice4WithoutTaxesFees", value => ((decimal)((double)value * sellUnitAbsoluteValue)).ToString());
                pricesXmlElement += GetFieldElement<decimal>(fields, eImportArticleField.SalesPrice5WithoutTaxes, "SalesPrice5WithoutTaxesFees", value => ((decimal)((double)value * sellUnitAbsoluteValue)).ToString());
                pricesXmlElement += GetFieldElement<decimal>(fields, eImportArticleField.SalesPrice6WithoutTaxes, "SalesPrice6WithoutTaxesFees", value => ((decimal)((double)value * sellUnitAbsoluteValue)).ToString());
                pricesXmlElement += GetFieldElement<decimal>(fields, eImportArticleField.SalesPrice7WithoutTaxes, "SalesPrice7WithoutTaxesFees", value => ((decimal)((double)value * sellUnitAbsoluteValue)).ToString());
                pricesXmlElement += GetFieldElement<decimal>(fields, eImportArticleField.SalesPrice8WithoutTaxes, "SalesPrice8WithoutTaxesFees", value => ((decimal)((double)value * sellUnitAbsoluteValue)).ToString());
                pricesXmlElement += GetFieldElement<decimal>(fields, eImportArticleField.SalesPrice9WithoutTaxes, "SalesPrice9WithoutTaxesFees", value => ((decimal)((double)value * sellUnitAbsoluteValue)).ToString());
                // Sales Prices (with taxes), scaled by the sell unit's absolute value
                pricesXmlElement += GetFieldElement<decimal>(fields, eImportArticleField.SalesPrice1WithTaxes, "SalesPrice1WithTaxesFees", value => ((decimal)((double)value * sellUnitAbsoluteValue)).ToString());
                pricesXmlElement += GetFieldElement<decimal>(fields, eImportArticleField.SalesPrice2WithTaxes, "SalesPrice2WithTaxesFees", value => ((decimal)((double)value * sellUnitAbsoluteValue)).ToString());
                pricesXmlElement += GetFieldElement<decimal>(fields, eImportArticleField.SalesPrice3WithTaxes, "SalesPrice3WithTaxesFees", value => ((decimal)((double)value * sellUnitAbsoluteValue)).ToString());
                pricesXmlElement += GetFieldElement<decimal>(fields, eImportArticleField.SalesPrice4WithTaxes, "SalesPrice4WithTaxesFees", value => ((decimal)((double)value * sellUnitAbsoluteValue)).ToString());
                pricesXmlElement += GetFieldElement<decimal>(fields, eImportArticleField.SalesPrice5WithTaxes, "SalesPrice5WithTaxesFees", value => ((decimal)((double)value * sellUnitAbsoluteValue)).ToString());
                pricesXmlElement += GetFieldElement<decimal>(fields, eImportArticleField.SalesPrice6WithTaxes, "SalesPrice6WithTaxesFees", value => ((decimal)((double)value * sellUnitAbsoluteValue)).ToString());
                pricesXmlElement += GetFieldElement<decimal>(fields, eImportArticleField.SalesPrice7WithTaxes, "SalesPrice7WithTaxesFees", value => ((decimal)((double)value * sellUnitAbsoluteValue)).ToString());
                pricesXmlElement += GetFieldElement<decimal>(fields, eImportArticleField.SalesPrice8WithTaxes, "SalesPrice8WithTaxesFees", value => ((decimal)((double)value * sellUnitAbsoluteValue)).ToString());
                pricesXmlElement += GetFieldElement<decimal>(fields, eImportArticleField.SalesPrice9WithTaxes, "SalesPrice9WithTaxesFees", value => ((decimal)((double)value * sellUnitAbsoluteValue)).ToString());
                pricesXmlElement += "</Price>";
            }
            pricesXmlElement += "</Prices>";
            articleXmlElementText.Append(pricesXmlElement);
            // StockUnit (mandatory)
            articleXmlElementText.Append(GetFieldElement(fields, eImportArticleField.StockUnit, "StockUnitCode"));
            // SellUnit (mandatory)
            articleXmlElementText.Append(GetFieldElement(fields, eImportArticleField.SellUnit, "SellUnitCode"));
            // PurchaseUnit
            articleXmlElementText.Append(GetFieldElement(fields, eImportArticleField.PurchaseUnit, "PurchaseUnitCode"));
            // Remarks
            articleXmlElementText.Append(GetFieldElement(fields, eImportArticleField.Remarks, "ExternalRemarks"));
            // UseExternalRemarks
            articleXmlElementText.Append(
                GetFieldElement<bool>(
                    fields,
                    eImportArticleField.Remarks,
                    "UseExternalRemarks",
                    _ =>
                    {
                        // The converter ignores its input, so UseExternalRemarks is written as
                        // true from the same Remarks field that feeds ExternalRemarks.
                        return "true";
                    }));
            // TaxExemptionReasonDesignation
            articleXmlElementText.Append(
                GetFieldElement<string>(
                    fields,
                    eImportArticleField.TaxExemptionReason,
                    "TaxExemptionReasonDesignation",
                    value =>
                    {
                        // Matches either the code or the designation, ignoring case and outer
                        // spaces, and always writes the designation back.
                        TaxExemptionReason reason = CompanyDatabase.TaxExemptionReasons.FirstOrDefault(
                            ter => ter.Code.ToLower().Trim() == value.ToLower().Trim() ||
                                   ter.Designation.ToLower().Trim() == value.ToLower().Trim());
                        if (reason != null)
                        {
                            return reason.Designation;
                        }
                        // An unmatched reason is replaced by resource text instead of being
                        // dropped.
                        return Resource.GetString("ArticlesImportTaxExemptionReasonReplacementText");
                    }));
            // BarCodes
            articleXmlElementText.Append(
                GetFieldElement(
                    fields,
                    eImportArticleField.BarCode,
                    "BarCodes",
                    value =>
                    {
                        // The field value is wrapped in an inner BarCode element. The converter
                        // receives a single field, so this call writes one bar code per row.
                        return $"<BarCode><BarCode>{xmlTools.GetSafeXML(value)}</BarCode></BarCode>";
                    }, true));
            // SaleTaxFees
            if (internalTaxFee != null && internalTaxFeeRate != null || externalTaxFee != null && externalTaxFeeRate != null)
            {
                // && binds tighter than ||, so this runs when either a complete internal pair or a
                // complete external pair was resolved. The converter returns an empty string
                // whatever the InternalTaxFeeRate field holds, so that text is not written into
                // SaleTaxFees.
                articleXmlElementText.Append(
                    GetFieldElement(
                        fields,
                        eImportArticleField.InternalTaxFeeRate,
                        "SaleTaxFees",
                        value => { return ""; }, true));
            }
            // Entities
            articleXmlElementText.Append(
                GetFieldElement(
                    fields,
                    eImportArticleField.Entities,
                    "Entities",
                    value =>
                    {
                        var entitiesCodes = "";
                        // Entity codes are comma-separated. Each is trimmed, duplicates are
                        // dropped and empty entries are skipped; for example, "C1, C2,C1," yields
                        // C1 then C2.
                        foreach (string entityCode in (from c in value.Split(',')
                                                       select c.Trim()).Distinct())
                        {
                            if (!string.IsNullOrEmpty(entityCode))
                            {
                                entitiesCodes += $"<Entity><EntityCode>{xmlTools.GetSafeXML(entityCode)}</EntityCode></Entity>";
                            }
                        }
                        return entitiesCodes;
                    }, true));
            // Closing the root here pairs with the opening Article tag; every appended fragment
            // must itself be balanced for the parse below to succeed.
            articleXmlElementText.Append("</Article>");
            var articleXmlDocument = new XmlDocument();
            // LoadXml throws XmlException if the assembled text is not well-formed, and by then
            // any families created above are already submitted.
            articleXmlDocument.LoadXml(articleXmlElementText.ToString());
            // The returned element belongs to articleXmlDocument, so adding it to another document
            // requires ImportNode.
            return articleXmlDocument.DocumentElement;
        }
    }
    #endregion
}
