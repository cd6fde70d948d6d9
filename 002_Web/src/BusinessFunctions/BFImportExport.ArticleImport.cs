/*
 * Imports one article from an XML element into the company database. It creates a new article or,
 * when the code already belongs to an article, stops, skips, replaces or updates it according to
 * the IfExists choice. All checks that can reject the import run first: code, designation, code
 * clashes, family, barcodes and entity article codes. Only then are the article's scalar fields
 * filled and the article submitted, which gives it the ID that every child row needs. Barcodes,
 * batches, compositions, dimensions, prices, tax fees, scale infos and entities are then each
 * rebuilt in their own delete, insert and submit block keyed by that ID. All BF helpers are built
 * on the same CompanyDatabase, so their lookups and this method's inserts and deletes go through
 * one data context.
 */
using DorneTia;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.SqlClient;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using System.Xml;
using Web;

namespace Web.BusinessFunctions
{
    public partial class BFImportExport
    {
        /// <summary>
        /// Returns a result code and hands back through article the row it worked on. Article stays
        /// null when a check fails before the code matches an article. It holds the existing
        /// article when Stop or Skip end the import, and also when a later check such as a missing
        /// family rejects an update. A non-null defaultIfExists wins over any IfExists element in
        /// the XML, which lets a caller force one policy for a whole batch of elements.
        /// </summary>
        public eImportArticleFromXMLDocumentResult ImportArticleFromXMLDocument(XmlElement xmlElementArticle, int userAccountID, eImportIfExists? defaultIfExists, out Article article) {
            int savedArticleID = 0;
            // Stays CreateNew unless the code belongs to an article. Every later branch tests this
            // value, so it must be settled before any field or child collection is written.
            BFImportExport.eArticleOperation articleOperation = BFImportExport.eArticleOperation.CreateNew;
            // When defaultIfExists is null this yields the enum's zero value. That value only
            // matters if the code is free, because a matching code makes the code below replace it
            // with the XML's IfExists before the switch reads it.
            eImportIfExists ifExists = defaultIfExists.GetValueOrDefault();
            article = null;
            // These helpers share this.CompanyDatabase. Objects they return are therefore tracked
            // by the same context that the SubmitChanges calls below flush.
            BFTax bftax = new BFTax(this.CompanyDatabase, this.generalConfiguration);
            BFFamily bffamily = new BFFamily(this.CompanyDatabase);
            BFUnit bfunit = new BFUnit(this.CompanyDatabase);
            BFArticle bfarticle = new BFArticle(this.CompanyDatabase, this.generalConfiguration);
            BFWarehouse bfwarehouse = new BFWarehouse(this.CompanyDatabase);
            BFCurrency bfcurrency = new BFCurrency(this.CompanyDatabase);
            BFEntity bfentity = new BFEntity(this.CompanyDatabase, this.generalConfiguration);
            // The code is trimmed before any check, so " A1 " and "A1" count as the same code both
            // in the empty test and in CodeInUse.
            string articleCode = this.xmlTools.GetString(xmlElementArticle, "ArticleCode", "").Trim();
            // For Cape Verde every space is removed, so "AB 12" becomes "AB12". Component codes in
            // Compositions get the same rule further down so that they resolve to articles saved
            // this way.
            if (CertificationCountry == Web.CertificationTools.eCertificationCountry.CapeVerde)
            {
                articleCode = articleCode.RemoveAllSpaces();
            }
            // An empty or whitespace-only code ends the import before any lookup; article stays
            // null.
            if (string.IsNullOrEmpty(articleCode)) {
                return eImportArticleFromXMLDocumentResult.CreateArticleCodeNotDefined;
            }
            // Designation is only tested for presence here. On update it may still be ignored
            // later when the article is already used in documents.
            if (string.IsNullOrEmpty(this.xmlTools.GetString(xmlElementArticle, "Designation"))) {
                return eImportArticleFromXMLDocumentResult.CreateArticleDesignationNotDefined;
            }
            // CodeInUse sorts the code into a main article code, an extra code of an article, or a
            // descriptive. The out variables existingArticle and descriptive are reused by the
            // barcode loop below.
            BFArticle.eCodeInUseResult eCodeInUseResult = bfarticle.CodeInUse(articleCode, out Article existingArticle, out Descriptive descriptive);
            if (eCodeInUseResult == BFArticle.eCodeInUseResult.InUseByArticle) {
                article = existingArticle;
                // The XML IfExists is read only when the caller gave no default. A missing element
                // means Stop. Enum.Parse throws ArgumentException for a name that is not an
                // eImportIfExists member, and it is case-sensitive.
                if (defaultIfExists == null) {
                    ifExists = (eImportIfExists)Enum.Parse(typeof(eImportIfExists), this.xmlTools.GetString(xmlElementArticle, "IfExists", eImportIfExists.Stop.ToString(), eImportIfExists.Stop.ToString()));
                }
                // Stop and Skip return with article set to the existing row and nothing saved.
                // Replace and Update both reuse that row. Replace resets unspecified values to
                // family or configuration defaults and always rebuilds every child collection.
                // Update keeps current values as fallbacks, rebuilds only the collections present
                // in the XML, and carries price totals over.
                switch (ifExists) {
                    case eImportIfExists.Stop:
                        return eImportArticleFromXMLDocumentResult.CreateArticleCodeInUse;
                    case eImportIfExists.Skip:
                        return eImportArticleFromXMLDocumentResult.ArticleSkipped;
                    case eImportIfExists.Replace:
                        articleOperation = BFImportExport.eArticleOperation.ReplaceExisting;
                        break;
                    case eImportIfExists.Update:
                        articleOperation = BFImportExport.eArticleOperation.UpdateExisting;
                        break;
                }
            } else if (eCodeInUseResult == BFArticle.eCodeInUseResult.InUseByArticleExtraCode) {
                return eImportArticleFromXMLDocumentResult.CreateArticleHasCodeInUseByOtherArticleBarCode;
            } else if (eCodeInUseResult == BFArticle.eCodeInUseResult.InUseByDescriptive) {
                return eImportArticleFromXMLDocumentResult.CreateArticleHasCodeInUseByADescriptive;
            }
            // A family is required. A missing or non-numeric FamilyCode, or a code with no family,
            // returns CreateArticleFamilyNotExists, even on update, where article already points
            // at the existing row.
            int? familyCode = this.xmlTools.GetInt(xmlElementArticle, "FamilyCode");
            Family family = familyCode.HasValue ? bffamily.GetFamilyFromCode(familyCode.Value) : null;
            // The stock unit is looked up before the family check but only resolved further below,
            // once the unit type is known.
            Unit unit = bfunit.GetUnitFromCode(this.xmlTools.GetString(xmlElementArticle, "StockUnitCode"));
            if (family == null) {
                return eImportArticleFromXMLDocumentResult.CreateArticleFamilyNotExists;
            }
            // On update or replace the article's stored ArticleType is the default for the XML
            // value; on create it is Regular. An unknown name makes Enum.Parse throw. The parsed
            // type is only written when a new article is created.
            eArticleType currentArticleType = (article == null) ? eArticleType.Regular : ((eArticleType)article.ArticleType);
            eArticleType articleType = (eArticleType)Enum.Parse(typeof(eArticleType), this.xmlTools.GetString(xmlElementArticle, "ArticleType", currentArticleType.ToString(), currentArticleType.ToString()));
            // The unit type follows the same pattern: the stored value or Units as default,
            // overridden by a UnitType element when present.
            eUnitType currentUnitType = (article == null) ? eUnitType.Units : ((eUnitType)article.UnitType);
            eUnitType unitType = (eUnitType)Enum.Parse(typeof(eUnitType), this.xmlTools.GetString(xmlElementArticle, "UnitType", currentUnitType.ToString(), currentUnitType.ToString()));
            // With no stock unit found, the first unit of the chosen type whose BaseUnitID is null
            // is used. When a unit is found, its own type wins. For example, UnitType "Units"
            // paired with a StockUnitCode of another type makes unitType that unit's type, so
            // UnitType on the article always matches its stock unit.
            if (unit == null) {
                unit = this.CompanyDatabase.Units.FirstOrDefault((Unit u) => u.UnitType == (byte)unitType && u.BaseUnitID == (int?)null);
            } else if (unit.UnitType != (byte)unitType) {
                unitType = (eUnitType)unit.UnitType;
            }
            // Stock control, production type and serial-number control follow the same pattern:
            // the stored value as default on update or replace, a fixed default on create, and the
            // XML name parsed strictly by Enum.Parse.
            eShouldDoStockControl currentShouldDoStockControl = (article == null) ? eShouldDoStockControl.Yes : ((eShouldDoStockControl)article.ShouldDoStockControl);
            eShouldDoStockControl shouldDoStockControl = (eShouldDoStockControl)Enum.Parse(typeof(eShouldDoStockControl), this.xmlTools.GetString(xmlElementArticle, "ShouldDoStockControl", currentShouldDoStockControl.ToString(), currentShouldDoStockControl.ToString()));
            eArticleProductionType currentProductionType = (article == null) ? eArticleProductionType.Online : ((eArticleProductionType)article.ProductionType);
            eArticleProductionType productionType = (eArticleProductionType)Enum.Parse(typeof(eArticleProductionType), this.xmlTools.GetString(xmlElementArticle, "ProductionType", currentProductionType.ToString(), currentProductionType.ToString()));
            eTypeOfControlOfSerialNumber currentTypeOfSerialNumber = (article == null) ? eTypeOfControlOfSerialNumber.DoesNotControl : ((eTypeOfControlOfSerialNumber)article.TypeOfSerialNumber);
            eTypeOfControlOfSerialNumber typeOfSerialNumber = (eTypeOfControlOfSerialNumber)Enum.Parse(typeof(eTypeOfControlOfSerialNumber), this.xmlTools.GetString(xmlElementArticle, "TypeOfSerialNumber", currentTypeOfSerialNumber.ToString(), currentTypeOfSerialNumber.ToString()));
            // The family levels are resolved top-down. A level is looked up only when its code
            // element is present and its parent level was found, so a SubSubFamilyCode is ignored
            // when SubFamilyCode did not match.
            SubFamily subFamily = null;
            if (family != null) {
                int? code = this.xmlTools.GetInt(xmlElementArticle, "SubFamilyCode");
                if (code != null) {
                    subFamily = bffamily.GetSubFamilyFromCode(family.FamilyCode, (int)this.xmlTools.GetInt(xmlElementArticle, "SubFamilyCode"));
                }
            }
            SubSubFamily subSubFamily = null;
            if (family != null && subFamily != null) {
                int? code = this.xmlTools.GetInt(xmlElementArticle, "SubSubFamilyCode");
                if (code != null) {
                    subSubFamily = bffamily.GetSubSubFamilyFromCode(family.FamilyCode, subFamily.Code, (int)this.xmlTools.GetInt(xmlElementArticle, "SubSubFamilyCode"));
                }
            }
            SubSubSubFamily subSubSubFamily = null;
            if (family != null && subFamily != null && subSubFamily != null) {
                int? code = this.xmlTools.GetInt(xmlElementArticle, "SubSubSubFamilyCode");
                if (code != null) {
                    subSubSubFamily = bffamily.GetSubSubSubFamilyFromCode(family.FamilyCode, subFamily.Code, subSubFamily.Code, (int)this.xmlTools.GetInt(xmlElementArticle, "SubSubSubFamilyCode"));
                }
            }
            // A ReturnArticleCode that matches no article leaves returnArticle null, and
            // ReturnArticleID is then cleared.
            Article returnArticle = new BFArticle(this.CompanyDatabase, this.generalConfiguration).GetArticleFromCode(this.xmlTools.GetString(xmlElementArticle, "ReturnArticleCode", "", ""));
            // Sell, purchase and scale-info units are optional. When they are not found, each
            // falls back to the stock unit when the IDs are assigned.
            Unit sellUnit = bfunit.GetUnitFromCode(this.xmlTools.GetString(xmlElementArticle, "SellUnitCode"));
            Unit purchaseUnit = bfunit.GetUnitFromCode(this.xmlTools.GetString(xmlElementArticle, "PurchaseUnitCode"));
            Unit scaleInfoUnit = bfunit.GetUnitFromCode(this.xmlTools.GetString(xmlElementArticle, "ScaleInfoUnitCode"));
            // The element names are read exactly as written here, including the
            // PeridiocityDesignation spelling, so the XML has to use the same names.
            Periodicity periodicity = bfarticle.GetPeriodicityFromDesignation(this.xmlTools.GetString(xmlElementArticle, "PeridiocityDesignation", "", ""), true);
            Theme theme = bfarticle.GetThemeFromDesignation(this.xmlTools.GetString(xmlElementArticle, "ThemeDesignation", "", ""), true);
            Publisher publisher = bfarticle.GetPublisherFromDesignation(this.xmlTools.GetString(xmlElementArticle, "PublisherDesignation", "", ""), true);
            // The SAFT type defaults to the family's. A SAFTType element replaces it only when
            // TryParse accepts it, so an unknown name silently keeps the family value instead of
            // throwing as Enum.Parse does above.
            eSAFTType saftType = (eSAFTType)family.SAFTType;
            eSAFTType parsedSAFTType;
            if (Enum.TryParse<eSAFTType>(this.xmlTools.GetString(xmlElementArticle, "SAFTType"), out parsedSAFTType))
            {
                saftType = parsedSAFTType;
            }
            TaxExemptionReason taxExemptionReasonFromDesignation = bftax.GetTaxExemptionReasonFromDesignation(this.xmlTools.GetString(xmlElementArticle, "TaxExemptionReasonDesignation"), true);
            // articleID stays 0 on create. On update or replace it holds the existing article's
            // ID, so the uniqueness checks below can ignore rows that belong to the article being
            // imported.
            int articleID = 0;
            if (articleOperation == BFImportExport.eArticleOperation.UpdateExisting || articleOperation == BFImportExport.eArticleOperation.ReplaceExisting) {
                articleID = article.ID;
            }
            // Every barcode is checked before anything is written, so a clash rejects the whole
            // import with no partial save. A barcode owned, as main or extra code, by the article
            // being updated or replaced is allowed. Any descriptive match is rejected.
            foreach (XmlNode barCodeNode in xmlElementArticle.SelectNodes("BarCodes/ArticleCode")) {
                BFArticle.eCodeInUseResult barCodeInUseResult = bfarticle.CodeInUse(barCodeNode.InnerText, out existingArticle, out descriptive);
                if (barCodeInUseResult == BFArticle.eCodeInUseResult.InUseByArticle && existingArticle.ID != articleID) {
                    return eImportArticleFromXMLDocumentResult.CreateArticleHasBarCodeInUseByOtherArticle;
                }
                if (barCodeInUseResult == BFArticle.eCodeInUseResult.InUseByArticleExtraCode && existingArticle.ID != articleID) {
                    return eImportArticleFromXMLDocumentResult.CreateArticleHasBarCodeInUseByOtherArticle;
                }
                if (barCodeInUseResult == BFArticle.eCodeInUseResult.InUseByDescriptive) {
                    return eImportArticleFromXMLDocumentResult.CreateArticleHasBarCodeInUseByADescriptive;
                }
            }
            // An entity's article code must not already be used by another article for that same
            // entity. Nodes with no code, no positive EntityCode, or an unknown entity are not
            // checked here.
            foreach (XmlNode entityNode in xmlElementArticle.SelectNodes("Entities/Entity"))
            {
                string entityArticleCode = this.xmlTools.GetString(entityNode, "EntityArticleCode", "", "");
                if (!string.IsNullOrEmpty(entityArticleCode))
                {
                    int entityCode = (int)this.xmlTools.GetInt(entityNode, "EntityCode", 0, 0);
                    if (entityCode > 0)
                    {
                        Entity entity = bfentity.GetEntityFromCode(entityCode);
                        if (entity != null && (from ae in CompanyDatabase.ArticleEntities
                         where ae.ArticleID != articleID && ae.EntityID == entity.ID && ae.EntityArticleCode == entityArticleCode
                         select ae).Any())
                            return eImportArticleFromXMLDocumentResult.CreateArticleHasEntityArticleCodeInUseByOtherArticle;
                    }
                }
            }
            // These snapshots hold the remarks before the import. They stay empty except on
            // Update, and the change test after the new remarks are read compares against them.
            string internalRemarks = "";
            string externalRemarks = "";
            // Only a new article gets a fresh object. Replace and Update modify the tracked
            // existing row in place, and its ID stays the same.
            if (articleOperation == eArticleOperation.CreateNew)
                article = new Article();
            if (articleOperation == eArticleOperation.UpdateExisting)
            {
                internalRemarks = article.InternalRemarks;
                externalRemarks = article.ExternalRemarks;
            }
            article.ArticleCode = articleCode;
            // Designation, short designation and unit type are rewritten only for new articles or
            // for ones whose UsedInDocuments is null or false. An article already used in
            // documents keeps its stored values even if the XML differs.
            if (articleOperation == eArticleOperation.CreateNew || !article.UsedInDocuments.HasValue || !article.UsedInDocuments.Value)
            {
                article.Designation = this.xmlTools.GetString(xmlElementArticle, "Designation");
            }
            // IsActive is written on every operation. Without the element it defaults to true, so
            // an update that omits it reactivates an inactive article.
            article.IsActive = (bool)this.xmlTools.GetBoolean(xmlElementArticle, "IsActive", true);
            if (articleOperation == eArticleOperation.CreateNew || !article.UsedInDocuments.HasValue || !article.UsedInDocuments.Value)
            {
                article.ShortDesignation = this.xmlTools.GetString(xmlElementArticle, "ShortDesignation", "", "");
            }
            if (articleOperation == eArticleOperation.CreateNew || !article.UsedInDocuments.HasValue || !article.UsedInDocuments.Value)
            {
                article.UnitType = (byte)unitType;
            }
            // The family is always replaced by the imported one; the family check above guarantees
            // it is not null here.
            article.FamilyID = family.ID;
            // Each family-level ID becomes null when its level was not found. On update, an XML
            // without SubFamilyCode therefore clears the article's existing subfamily and all
            // levels below it.
            int? subFamilyID;
            if (subFamily == null)
            {
                subFamilyID = null;
            }
            else
            {
                subFamilyID = new int?(subFamily.ID);
            }
            article.SubFamilyID = subFamilyID;
            int? subSubFamilyID;
            if (subSubFamily == null)
            {
                subSubFamilyID = null;
            }
            else
            {
                subSubFamilyID = new int?(subSubFamily.ID);
            }
            article.SubSubFamilyID = subSubFamilyID;
            int? subSubSubFamilyID;
            if (subSubSubFamily == null)
            {
                subSubSubFamilyID = null;
            }
            else
            {
                subSubSubFamilyID = new int?(subSubSubFamily.ID);
            }
            article.SubSubSubFamilyID = subSubSubFamilyID;
            // Stock control is always written from the parsed value, which on update defaults to
            // the stored value.
            article.ShouldDoStockControl = (byte)shouldDoStockControl;
            // The fallback is the article's current flag on Update and the configuration's
            // TransactionatedWithNegativeStock on create or Replace.
            article.TransactionatelWithNegativeStock = (bool)this.xmlTools.GetBoolean(xmlElementArticle, "TransactionatelWithNegativeStock", new bool?((articleOperation == eArticleOperation.UpdateExisting) ? article.TransactionatelWithNegativeStock : this.generalConfiguration.TransactionatedWithNegativeStock));
            // Each margin's fallback is the article's current value on Update and the family's
            // matching percentage on create or Replace. For example, a family with
            // ProfitPercentage1 of 30 and an XML with no ProfitMarginPercentage1 gives a new
            // article 30, while an updated article keeps its own stored margin.
            article.ProfitMarginPercentage1 = (float)this.xmlTools.GetFloat(xmlElementArticle, "ProfitMarginPercentage1", new float?(0f), new float?((articleOperation == eArticleOperation.UpdateExisting) ? article.ProfitMarginPercentage1 : family.ProfitPercentage1));
            article.ProfitMarginPercentage2 = (float)this.xmlTools.GetFloat(xmlElementArticle, "ProfitMarginPercentage2", new float?(0f), new float?((articleOperation == eArticleOperation.UpdateExisting) ? article.ProfitMarginPercentage2 : family.ProfitPercentage2));
            article.ProfitMarginPercentage3 = (float)this.xmlTools.GetFloat(xmlElementArticle, "ProfitMarginPercentage3", new float?(0f), new float?((articleOperation == eArticleOperation.UpdateExisting) ? article.ProfitMarginPercentage3 : family.ProfitPercentage3));
            article.ProfitMarginPercentage4 = (float)this.xmlTools.GetFloat(xmlElementArticle, "ProfitMarginPercentage4", new float?(0f), new float?((articleOperation == eArticleOperation.UpdateExisting) ? article.ProfitMarginPercentage4 : family.ProfitPercentage4));
            article.ProfitMarginPercentage5 = (float)this.xmlTools.GetFloat(xmlElementArticle, "ProfitMarginPercentage5", new float?(0f), new float?((articleOperation == eArticleOperation.UpdateExisting) ? article.ProfitMarginPercentage5 : family.ProfitPercentage5));
            article.ProfitMarginPercentage6 = (float)this.xmlTools.GetFloat(xmlElementArticle, "ProfitMarginPercentage6", new float?(0f), new float?((articleOperation == eArticleOperation.UpdateExisting) ? article.ProfitMarginPercentage6 : family.ProfitPercentage6));
            article.ProfitMarginPercentage7 = (float)this.xmlTools.GetFloat(xmlElementArticle, "ProfitMarginPercentage7", new float?(0f), new float?((articleOperation == eArticleOperation.UpdateExisting) ? article.ProfitMarginPercentage7 : family.ProfitPercentage7));
            article.ProfitMarginPercentage8 = (float)this.xmlTools.GetFloat(xmlElementArticle, "ProfitMarginPercentage8", new float?(0f), new float?((articleOperation == eArticleOperation.UpdateExisting) ? article.ProfitMarginPercentage8 : family.ProfitPercentage8));
            article.ProfitMarginPercentage9 = (float)this.xmlTools.GetFloat(xmlElementArticle, "ProfitMarginPercentage9", new float?(0f), new float?((articleOperation == eArticleOperation.UpdateExisting) ? article.ProfitMarginPercentage9 : family.ProfitPercentage9));
            article.ProfitMarginPercentageExtra = (float)this.xmlTools.GetFloat(xmlElementArticle, "ProfitMarginPercentageExtra", new float?(0f), new float?((articleOperation == eArticleOperation.UpdateExisting) ? article.ProfitMarginPercentageExtra : family.ProfitPercentageExtra));
            // The XML element here is ProfitPercentageHold, not ProfitMarginPercentageHold, unlike
            // the other nine margins.
            article.ProfitMarginPercentageHold = (float)this.xmlTools.GetFloat(xmlElementArticle, "ProfitPercentageHold", new float?(0f), new float?((articleOperation == eArticleOperation.UpdateExisting) ? article.ProfitMarginPercentageHold : family.ProfitPercentageHold));
            // Maximum discounts use the same rule as the margins: the current article value on
            // Update and the family's value otherwise.
            article.MaximumDiscountPercentage1 = (float)this.xmlTools.GetFloat(xmlElementArticle, "MaximumDiscountPercentage1", new float?(0f), new float?((articleOperation == eArticleOperation.UpdateExisting) ? article.MaximumDiscountPercentage1 : family.MaximumDiscountPercentage1));
            article.MaximumDiscountPercentage2 = (float)this.xmlTools.GetFloat(xmlElementArticle, "MaximumDiscountPercentage2", new float?(0f), new float?((articleOperation == eArticleOperation.UpdateExisting) ? article.MaximumDiscountPercentage2 : family.MaximumDiscountPercentage2));
            article.MaximumDiscountPercentage3 = (float)this.xmlTools.GetFloat(xmlElementArticle, "MaximumDiscountPercentage3", new float?(0f), new float?((articleOperation == eArticleOperation.UpdateExisting) ? article.MaximumDiscountPercentage3 : family.MaximumDiscountPercentage3));
            article.MaximumDiscountPercentage4 = (float)this.xmlTools.GetFloat(xmlElementArticle, "MaximumDiscountPercentage4", new float?(0f), new float?((articleOperation == eArticleOperation.UpdateExisting) ? article.MaximumDiscountPercentage4 : family.MaximumDiscountPercentage4));
            article.MaximumDiscountPercentage5 = (float)this.xmlTools.GetFloat(xmlElementArticle, "MaximumDiscountPercentage5", new float?(0f), new float?((articleOperation == eArticleOperation.UpdateExisting) ? article.MaximumDiscountPercentage5 : family.MaximumDiscountPercentage5));
            article.MaximumDiscountPercentage6 = (float)this.xmlTools.GetFloat(xmlElementArticle, "MaximumDiscountPercentage6", new float?(0f), new float?((articleOperation == eArticleOperation.UpdateExisting) ? article.MaximumDiscountPercentage6 : family.MaximumDiscountPercentage6));
            article.MaximumDiscountPercentage7 = (float)this.xmlTools.GetFloat(xmlElementArticle, "MaximumDiscountPercentage7", new float?(0f), new float?((articleOperation == eArticleOperation.UpdateExisting) ? article.MaximumDiscountPercentage7 : family.MaximumDiscountPercentage7));
            article.MaximumDiscountPercentage8 = (float)this.xmlTools.GetFloat(xmlElementArticle, "MaximumDiscountPercentage8", new float?(0f), new float?((articleOperation == eArticleOperation.UpdateExisting) ? article.MaximumDiscountPercentage8 : family.MaximumDiscountPercentage8));
            article.MaximumDiscountPercentage9 = (float)this.xmlTools.GetFloat(xmlElementArticle, "MaximumDiscountPercentage9", new float?(0f), new float?((articleOperation == eArticleOperation.UpdateExisting) ? article.MaximumDiscountPercentage9 : family.MaximumDiscountPercentage9));
            article.MaximumDiscountPercentageExtra = (float)this.xmlTools.GetFloat(xmlElementArticle, "MaximumDiscountPercentageExtra", new float?(0f), new float?((articleOperation == eArticleOperation.UpdateExisting) ? article.MaximumDiscountPercentageExtra : family.MaximumDiscountPercentageExtra));
            article.MaximumDiscountPercentageHold = (float)this.xmlTools.GetFloat(xmlElementArticle, "MaximumDiscountPercentageHold", new float?(0f), new float?((articleOperation == eArticleOperation.UpdateExisting) ? article.MaximumDiscountPercentageHold : family.MaximumDiscountPercentageHold));
            int? returnArticleID;
            if (returnArticle == null)
            {
                returnArticleID = null;
            }
            else
            {
                returnArticleID = new int?(returnArticle.ID);
            }
            article.ReturnArticleID = returnArticleID;
            // These two flags default to false on every operation, so an update that omits them
            // clears them.
            article.CanAffectTaxRetemptionAtSource = (bool)this.xmlTools.GetBoolean(xmlElementArticle, "CanAffectTaxRetemptionAtSource", new bool?(false));
            article.CanAffectTaxReversion = (bool)this.xmlTools.GetBoolean(xmlElementArticle, "CanAffectTaxReversion", new bool?(false));
            article.ProductionType = (byte)productionType;
            // The discount level and serial-number digits are cast to byte from the parsed int.
            article.ArticleDiscountLevel = (byte)this.xmlTools.GetInt(xmlElementArticle, "DiscountLevel", 0, 0);
            article.TypeOfSerialNumber = (byte)typeOfSerialNumber;
            article.SerialNumberDigits = (byte)this.xmlTools.GetInt(xmlElementArticle, "SerialNumberDigits", 0, 0);
            // Serial-number prefix and counter default to empty and 0 on every operation.
            article.SerialNumberPrefix = this.xmlTools.GetString(xmlElementArticle, "SerialNumberPrefix", "", "");
            article.SerialNumberCounter = (int)this.xmlTools.GetInt(xmlElementArticle, "SerialNumberCounter", 0, 0);
            // The stock unit is required here, and every unit that was not found falls back to it.
            // For example, an XML that gives only StockUnitCode yields the same ID in all four
            // unit columns.
            article.StockUnitID = unit.ID;
            article.SellUnitID = ((sellUnit != null) ? sellUnit.ID : unit.ID);
            article.PurchaseUnitID = ((purchaseUnit != null) ? purchaseUnit.ID : unit.ID);
            article.ScaleInfoUnitID = new int?((scaleInfoUnit != null) ? scaleInfoUnit.ID : unit.ID);
            // UseExternalRemarks keeps its current value on Update and defaults to true on create
            // or Replace.
            article.UseExternalRemarks = (bool)this.xmlTools.GetBoolean(xmlElementArticle, "UseExternalRemarks", new bool?(articleOperation == eArticleOperation.UpdateExisting ? article.UseExternalRemarks : true));
            // Ingredients and the publication fields (issue digits, edition year, collection,
            // author, ISBN) are read with empty or zero defaults on every operation. They are not
            // preserved from the existing row on Update.
            article.Ingredients = this.xmlTools.GetString(xmlElementArticle, "Ingredients", "", "");
            article.IssueNumberOfDigits = (byte)this.xmlTools.GetInt(xmlElementArticle, "IssueNumberOfDigits", 0, 0);
            article.EditionYear = this.xmlTools.GetString(xmlElementArticle, "EditionYear", "", "");
            article.Collection = this.xmlTools.GetString(xmlElementArticle, "Collection", "", "");
            // Periodicity, theme and publisher IDs become null when their designation lookups
            // return nothing.
            int? periodicityID;
            if (periodicity == null)
            {
                periodicityID = null;
            }
            else
            {
                periodicityID = new int?(periodicity.ID);
            }
            article.PeridiocityID = periodicityID;
            article.Author = this.xmlTools.GetString(xmlElementArticle, "Author", "", "");
            int? themeID;
            if (theme == null)
            {
                themeID = null;
            }
            else
            {
                themeID = new int?(theme.ID);
            }
            article.ThemeID = themeID;
            article.ISBN = this.xmlTools.GetString(xmlElementArticle, "ISBN", "", "");
            int? publisherID;
            if (publisher == null)
            {
                publisherID = null;
            }
            else
            {
                publisherID = new int?(publisher.ID);
            }
            article.PublisherID = publisherID;
            // The SAFT type resolved from the family, or overridden by the XML, is stored as its
            // byte value.
            article.SAFTType = (byte)saftType;
            article.IsReturnType = (bool)this.xmlTools.GetBoolean(xmlElementArticle, "IsReturnType", new bool?(false));
            // A designation with no matching tax exemption reason clears the reason on update.
            int? taxExemptionReasonID;
            if (taxExemptionReasonFromDesignation == null)
            {
                taxExemptionReasonID = null;
            }
            else
            {
                taxExemptionReasonID = new int?(taxExemptionReasonFromDesignation.ID);
            }
            article.TaxExemptionReasonID = taxExemptionReasonID;
            // The change stamp is set for every operation. The creation date and article type are
            // set only for new articles.
            article.LastChangeDate = DateTime.Now;
            article.LastChangeUserAccountID = new int?(userAccountID);
            // Only a new article is queued for insert. The existing row came through a BFArticle
            // built on this same database context, so its changes are picked up by SubmitChanges.
            if (articleOperation == eArticleOperation.CreateNew)
            {
                article.ArticleType = (byte)articleType;
                article.CreationDate = DateTime.Now;
                this.CompanyDatabase.Articles.InsertOnSubmit(article);
            }
            // remarksChanged records whether either remark differs from the snapshot. It drives
            // both the history row and the new remarks stamp.
            bool remarksChanged = false;
            // On Update the current remarks are the fallback. On create and Replace the fallback
            // is empty.
            article.InternalRemarks = this.xmlTools.GetString(xmlElementArticle, "InternalRemarks", "", articleOperation == eArticleOperation.UpdateExisting ? article.InternalRemarks : "");
            article.ExternalRemarks = this.xmlTools.GetString(xmlElementArticle, "ExternalRemarks", "", articleOperation == eArticleOperation.UpdateExisting ? article.ExternalRemarks : "");
            // On create or Replace the snapshots are empty, so any non-empty remark counts as a
            // change. For example, importing a new article with InternalRemarks "x" stamps
            // RemarksChangedDateTime without writing a history row.
            if (internalRemarks != article.InternalRemarks || externalRemarks != article.ExternalRemarks)
            {
                remarksChanged = true;
                // A history row is written only on Update, and only when the previous change has
                // both a date and a user. It stores the old remarks with that earlier stamp, so
                // each history row describes the remarks as they were before the newer edit.
                if (articleOperation == eArticleOperation.UpdateExisting && article.RemarksChangedDateTime != null && article.RemarksChangedUserAccountID != null)
                {
                    this.CompanyDatabase.ArticleRemarkHistories.InsertOnSubmit(new ArticleRemarkHistory
                    {
                        ArticleID = article.ID,
                        InternalRemarks = internalRemarks,
                        ExternalRemarks = externalRemarks,
                        ChangedDateTime = article.RemarksChangedDateTime.Value,
                        ChangedUserAccountID = article.RemarksChangedUserAccountID.Value
                    });
                }
            }
            // The stamp is moved only after the history row has copied the previous values.
            // Setting it first would record the new time on the old remarks.
            if (remarksChanged)
            {
                article.RemarksChangedDateTime = new DateTime?(DateTime.Now);
                article.RemarksChangedUserAccountID = new int?(userAccountID);
            }
            // The article is submitted before any child rows so that article.ID is filled in for a
            // new article. Every block below keys its rows on savedArticleID.
            this.CompanyDatabase.SubmitChanges();
            savedArticleID = article.ID;
            // Barcodes are rebuilt on create or Replace, and on Update only when a BarCodes
            // element exists. An Update without it leaves the stored barcodes untouched, while an
            // empty BarCodes element removes them all.
            if (articleOperation == eArticleOperation.ReplaceExisting || articleOperation == eArticleOperation.CreateNew || (articleOperation == eArticleOperation.UpdateExisting && this.xmlTools.ExistsElement(xmlElementArticle, "BarCodes")))
            {
                if (articleOperation == eArticleOperation.ReplaceExisting || articleOperation == eArticleOperation.UpdateExisting)
                {
                    // Existing rows are deleted and submitted before the inserts, so the new set
                    // never mixes with old rows for the same article.
                    this.CompanyDatabase.ArticleBarCodes.DeleteAllOnSubmit(from abc in this.CompanyDatabase.ArticleBarCodes
                                                                           where abc.ArticleID == savedArticleID
                                                                           select abc);
                    this.CompanyDatabase.SubmitChanges();
                }
                foreach (XmlNode barCodeNode in xmlElementArticle.SelectNodes("BarCodes/ArticleCode"))
                {
                    // Empty barcode nodes are skipped. They passed the earlier check, but they are
                    // not stored.
                    if (!string.IsNullOrEmpty(barCodeNode.InnerText))
                    {
                        this.CompanyDatabase.ArticleBarCodes.InsertOnSubmit(new ArticleBarCode
                        {
                            ArticleID = savedArticleID,
                            BarcodeID = barCodeNode.InnerText
                        });
                    }
                }
                this.CompanyDatabase.SubmitChanges();
            }
            // Batches follow the same rebuild rule. Each batch takes its designation, remarks and
            // the four optional dates from its own node.
            if (articleOperation == eArticleOperation.ReplaceExisting || articleOperation == eArticleOperation.CreateNew || (articleOperation == eArticleOperation.UpdateExisting && this.xmlTools.ExistsElement(xmlElementArticle, "Batches")))
            {
                if (articleOperation == eArticleOperation.ReplaceExisting || articleOperation == eArticleOperation.UpdateExisting)
                {
                    this.CompanyDatabase.ArticleBatches.DeleteAllOnSubmit(from ab in this.CompanyDatabase.ArticleBatches
                                                                          where ab.ArticleID == savedArticleID
                                                                          select ab);
                    this.CompanyDatabase.SubmitChanges();
                }
                foreach (XmlNode batchNode in xmlElementArticle.SelectNodes("Batches/Batch"))
                {
                    this.CompanyDatabase.ArticleBatches.InsertOnSubmit(new ArticleBatch
                    {
                        ArticleID = savedArticleID,
                        Designation = this.xmlTools.GetString(batchNode, "Designation"),
                        Remarks = this.xmlTools.GetString(batchNode, "Remarks", "", ""),
                        Validity = this.xmlTools.GetDateTime(batchNode, "Validity"),
                        StockReturnDate = this.xmlTools.GetDateTime(batchNode, "StockReturnDate"),
                        ProductionDate = this.xmlTools.GetDateTime(batchNode, "ProductionDate"),
                        PackingDate = this.xmlTools.GetDateTime(batchNode, "PackingDate")
                    });
                }
                this.CompanyDatabase.SubmitChanges();
            }
            // Compositions are rebuilt under the same rule. Each component must name an existing
            // article and unit, because their IDs are read without a null check.
            if (articleOperation == eArticleOperation.ReplaceExisting || articleOperation == eArticleOperation.CreateNew || (articleOperation == eArticleOperation.UpdateExisting && this.xmlTools.ExistsElement(xmlElementArticle, "Compositions")))
            {
                if (articleOperation == eArticleOperation.ReplaceExisting || articleOperation == eArticleOperation.UpdateExisting)
                {
                    this.CompanyDatabase.ArticleCompositions.DeleteAllOnSubmit(from ac in this.CompanyDatabase.ArticleCompositions
                                                                               where ac.ArticleID == savedArticleID
                                                                               select ac);
                    this.CompanyDatabase.SubmitChanges();
                }
                // SortOrder defaults to one past the previous node's order. For example, nodes
                // with SortOrder missing, 5, missing get 1, 5 and 6.
                int nextSortOrder = 1;
                foreach (XmlNode compositionNode in xmlElementArticle.SelectNodes("Compositions/Composition"))
                {
                    int sortOrder = (int)this.xmlTools.GetInt(compositionNode, "SortOrder", new int?(nextSortOrder));
                    nextSortOrder = sortOrder;
                    string componentCode = this.xmlTools.GetString(compositionNode, "ArticleCode").Trim();
                    if (CertificationCountry == Web.CertificationTools.eCertificationCountry.CapeVerde)
                    {
                        componentCode = componentCode.RemoveAllSpaces();
                    }
                    // The component code is trimmed and, for Cape Verde, stripped of spaces just
                    // like the article code, so it matches codes saved by this import.
                    Article articleFromCode = bfarticle.GetArticleFromCode(componentCode);
                    Unit unitFromCode = bfunit.GetUnitFromCode(this.xmlTools.GetString(compositionNode, "UnitCode"));
                    // A missing WarehouseCode is passed as 0. When no warehouse matches,
                    // WarehouseID is stored as null.
                    Warehouse warehouseFromCode = bfwarehouse.GetWarehouseFromCode((int)this.xmlTools.GetInt(compositionNode, "WarehouseCode", 0, 0));
                    this.CompanyDatabase.ArticleCompositions.InsertOnSubmit(new ArticleComposition
                    {
                        ArticleID = savedArticleID,
                        ArticleComponentID = articleFromCode.ID,
                        SortOrder = sortOrder,
                        UnitID = unitFromCode.ID,
                        Quantity = (double)this.xmlTools.GetDouble(compositionNode, "Quantity", 0.0, 1.0),
                        QuantityX = (double)this.xmlTools.GetDouble(compositionNode, "QuantityX", 0.0, 1.0),
                        QuantityY = (double)this.xmlTools.GetDouble(compositionNode, "QuantityY", 0.0, 1.0),
                        QuantityZ = (double)this.xmlTools.GetDouble(compositionNode, "QuantityZ", 0.0, 1.0),
                        WarehouseID = ((warehouseFromCode != null) ? new int?(warehouseFromCode.ID) : null),
                        Print = (bool)this.xmlTools.GetBoolean(compositionNode, "Print", new bool?(false))
                    });
                    nextSortOrder++;
                }
                this.CompanyDatabase.SubmitChanges();
            }
            // Dimensions and their selected attributes are rebuilt together. Both tables are
            // cleared for the article before the new rows are added.
            if (articleOperation == eArticleOperation.ReplaceExisting || articleOperation == eArticleOperation.CreateNew || (articleOperation == eArticleOperation.UpdateExisting && this.xmlTools.ExistsElement(xmlElementArticle, "Dimensions")))
            {
                if (articleOperation == eArticleOperation.ReplaceExisting || articleOperation == eArticleOperation.UpdateExisting)
                {
                    this.CompanyDatabase.ArticleDimensions.DeleteAllOnSubmit(from ad in this.CompanyDatabase.ArticleDimensions
                                                                             where ad.ArticleID == savedArticleID
                                                                             select ad);
                    this.CompanyDatabase.ArticleDimensionAttributes.DeleteAllOnSubmit(from ada in this.CompanyDatabase.ArticleDimensionAttributes
                                                                                      where ada.ArticleID == savedArticleID
                                                                                      select ada);
                    this.CompanyDatabase.SubmitChanges();
                }
                // ExibitionOrder follows the same numbering as composition SortOrder. The counter
                // also advances for nodes whose dimension code is unknown, so skipped dimensions
                // leave gaps.
                byte nextExibitionOrder = 1;
                foreach (XmlNode dimensionNode in xmlElementArticle.SelectNodes("Dimensions/Dimension"))
                {
                    byte exibitionOrder = (byte)((int)this.xmlTools.GetInt(dimensionNode, "ExibitionOrder", new int?((int)nextExibitionOrder), new int?((int)nextExibitionOrder)));
                    nextExibitionOrder = exibitionOrder;
                    // A dimension node whose Code matches no dimension is skipped together with
                    // its attributes.
                    Dimension dimensionFromCode = bfarticle.GetDimensionFromCode((int)this.xmlTools.GetInt(dimensionNode, "Code", 0, 0));
                    if (dimensionFromCode != null)
                    {
                        this.CompanyDatabase.ArticleDimensions.InsertOnSubmit(new ArticleDimension
                        {
                            ArticleID = savedArticleID,
                            DimensionID = dimensionFromCode.ID,
                            ExibitionOrder = exibitionOrder
                        });
                        foreach (XmlNode attributeNode in dimensionNode.SelectNodes("Attributes/Code"))
                        {
                            // The stored procedure maps an attribute code within this dimension to
                            // its ID. Unknown codes yield null and are skipped. Convert.ToInt32
                            // throws FormatException on text that is not a number.
                            int? dimensionAttributeID = this.CompanyDatabase.procGetDimensionAttributeIDFromCode(new int?(dimensionFromCode.ID), new int?(Convert.ToInt32(attributeNode.InnerText)), null);
                            if (dimensionAttributeID != null)
                            {
                                this.CompanyDatabase.ArticleDimensionAttributes.InsertOnSubmit(new ArticleDimensionAttribute
                                {
                                    ArticleID = savedArticleID,
                                    DimensionAttributeID = dimensionAttributeID.Value
                                });
                            }
                        }
                    }
                    nextExibitionOrder += 1;
                }
                this.CompanyDatabase.SubmitChanges();
            }
            // Prices are rebuilt under the same rule as the other collections, but on Update the
            // accumulated purchase and sale figures are carried into the new rows.
            if (articleOperation == eArticleOperation.ReplaceExisting || articleOperation == eArticleOperation.CreateNew || (articleOperation == eArticleOperation.UpdateExisting && this.xmlTools.ExistsElement(xmlElementArticle, "Prices")))
            {
                // On Update the old prices are loaded into memory before being deleted. The totals
                // and averages can then still be read after the rows are gone.
                List<ArticlePrice> existingPrices = null;
                if (articleOperation == eArticleOperation.UpdateExisting)
                {
                    existingPrices = CompanyDatabase.ArticlePrices.Where((ArticlePrice ap) => ap.ArticleID == savedArticleID).ToList<ArticlePrice>();
                }
                if (articleOperation == eArticleOperation.ReplaceExisting || articleOperation == eArticleOperation.UpdateExisting)
                {
                    this.CompanyDatabase.ArticlePrices.DeleteAllOnSubmit(from ap in this.CompanyDatabase.ArticlePrices
                                                                         where ap.ArticleID == savedArticleID
                                                                         select ap);
                    this.CompanyDatabase.SubmitChanges();
                }
                foreach (XmlNode priceNode in xmlElementArticle.SelectNodes("Prices/Price"))
                {
                    // A price with no CurrencyCode uses the local currency. A code that matches no
                    // currency skips that price.
                    int currencyID = this.generalConfiguration.LocalCurrencyID;
                    string currencyCode = this.xmlTools.GetString(priceNode, "CurrencyCode", "", "");
                    if (!string.IsNullOrEmpty(currencyCode))
                    {
                        Currency currencyFromCode = bfcurrency.GetCurrencyFromCode(currencyCode);
                        if (currencyFromCode == null)
                        {
                            continue;
                        }
                        currencyID = currencyFromCode.ID;
                    }
                    // GroupPrice defaults to "A". Together with the currency it identifies which
                    // old row's totals are carried over.
                    string groupPrice = this.xmlTools.GetString(priceNode, "GroupPrice", "A", "A");
                    // The match is by currency and price group. On create or Replace
                    // existingPrices is null, so the totals start at zero. For example, an updated
                    // price with currency A and group "B" keeps the TotalSoldQuantity of the old
                    // row for A and "B".
                    ArticlePrice articlePrice = existingPrices?.FirstOrDefault(delegate (ArticlePrice ap)
                    {
                        return ap.CurrencyID == currencyID && ap.GroupPrice == groupPrice;
                    });
                    this.CompanyDatabase.ArticlePrices.InsertOnSubmit(new ArticlePrice
                    {
                        ArticleID = savedArticleID,
                        CurrencyID = currencyID,
                        GroupPrice = groupPrice,
                        GrossCostPrice = (decimal)this.xmlTools.GetDecimal(priceNode, "GrossCostPrice", new decimal?(0m), new decimal?(0m)),
                        NetCostPrice = (decimal)this.xmlTools.GetDecimal(priceNode, "NetCostPrice", new decimal?(0m), new decimal?(0m)),
                        SalesPrice1WithoutTaxesFees = (decimal)this.xmlTools.GetDecimal(priceNode, "SalesPrice1WithoutTaxesFees", new decimal?(0m), new decimal?(0m)),
                        SalesPrice2WithoutTaxesFees = (decimal)this.xmlTools.GetDecimal(priceNode, "SalesPrice2WithoutTaxesFees", new decimal?(0m), new decimal?(0m)),
                        SalesPrice3WithoutTaxesFees = (decimal)this.xmlTools.GetDecimal(priceNode, "SalesPrice3WithoutTaxesFees", new decimal?(0m), new decimal?(0m)),
                        SalesPrice4WithoutTaxesFees = (decimal)this.xmlTools.GetDecimal(priceNode, "SalesPrice4WithoutTaxesFees", new decimal?(0m), new decimal?(0m)),
                        SalesPrice5WithoutTaxesFees = (decimal)this.xmlTools.GetDecimal(priceNode, "SalesPrice5WithoutTaxesFees", new decimal?(0m), new decimal?(0m)),
                        SalesPrice6WithoutTaxesFees = (decimal)this.xmlTools.GetDecimal(priceNode, "SalesPrice6WithoutTaxesFees", new decimal?(0m), new decimal?(0m)),
                        SalesPrice7WithoutTaxesFees = (decimal)this.xmlTools.GetDecimal(priceNode, "SalesPrice7WithoutTaxesFees", new decimal?(0m), new decimal?(0m)),
                        SalesPrice8WithoutTaxesFees = (decimal)this.xmlTools.GetDecimal(priceNode, "SalesPrice8WithoutTaxesFees", new decimal?(0m), new decimal?(0m)),
                        SalesPrice9WithoutTaxesFees = (decimal)this.xmlTools.GetDecimal(priceNode, "SalesPrice9WithoutTaxesFees", new decimal?(0m), new decimal?(0m)),
                        SalesPriceExtraWithoutTaxesFees = (decimal)this.xmlTools.GetDecimal(priceNode, "SalesPriceExtraWithoutTaxesFees", new decimal?(0m), new decimal?(0m)),
                        SalesPriceHoldWithoutTaxesFees = (decimal)this.xmlTools.GetDecimal(priceNode, "SalesPriceHoldWithoutTaxesFees", new decimal?(0m), new decimal?(0m)),
                        SalesPrice1WithTaxesFees = (decimal)this.xmlTools.GetDecimal(priceNode, "SalesPrice1WithTaxesFees", new decimal?(0m), new decimal?(0m)),
                        SalesPrice2WithTaxesFees = (decimal)this.xmlTools.GetDecimal(priceNode, "SalesPrice2WithTaxesFees", new decimal?(0m), new decimal?(0m)),
                        SalesPrice3WithTaxesFees = (decimal)this.xmlTools.GetDecimal(priceNode, "SalesPrice3WithTaxesFees", new decimal?(0m), new decimal?(0m)),
                        SalesPrice4WithTaxesFees = (decimal)this.xmlTools.GetDecimal(priceNode, "SalesPrice4WithTaxesFees", new decimal?(0m), new decimal?(0m)),
                        SalesPrice5WithTaxesFees = (decimal)this.xmlTools.GetDecimal(priceNode, "SalesPrice5WithTaxesFees", new decimal?(0m), new decimal?(0m)),
                        SalesPrice6WithTaxesFees = (decimal)this.xmlTools.GetDecimal(priceNode, "SalesPrice6WithTaxesFees", new decimal?(0m), new decimal?(0m)),
                        SalesPrice7WithTaxesFees = (decimal)this.xmlTools.GetDecimal(priceNode, "SalesPrice7WithTaxesFees", new decimal?(0m), new decimal?(0m)),
                        SalesPrice8WithTaxesFees = (decimal)this.xmlTools.GetDecimal(priceNode, "SalesPrice8WithTaxesFees", new decimal?(0m), new decimal?(0m)),
                        SalesPrice9WithTaxesFees = (decimal)this.xmlTools.GetDecimal(priceNode, "SalesPrice9WithTaxesFees", new decimal?(0m), new decimal?(0m)),
                        SalesPriceExtraWithTaxesFees = (decimal)this.xmlTools.GetDecimal(priceNode, "SalesPriceExtraWithTaxesFees", new decimal?(0m), new decimal?(0m)),
                        SalesPriceHoldWithTaxesFees = (decimal)this.xmlTools.GetDecimal(priceNode, "SalesPriceHoldWithTaxesFees", new decimal?(0m), new decimal?(0m)),
                        TotalPurchasedQuantity = ((articlePrice == null) ? 0.0 : articlePrice.TotalPurchasedQuantity),
                        TotalPurchasedValue = ((articlePrice == null) ? 0m : articlePrice.TotalPurchasedValue),
                        TotalSoldQuantity = ((articlePrice == null) ? 0.0 : articlePrice.TotalSoldQuantity),
                        TotalSoldValue = ((articlePrice == null) ? 0m : articlePrice.TotalSoldValue),
                        AverageCostPrice = ((articlePrice == null) ? 0m : articlePrice.AverageCostPrice),
                        AverageSalePrice = ((articlePrice == null) ? 0m : articlePrice.AverageSalePrice)
                    });
                }
                this.CompanyDatabase.SubmitChanges();
            }
            // Purchase tax fees are rebuilt under the same rule. A TaxFee node is used only when
            // both its code and the rate for its fixed amount and percentage are found.
            if (articleOperation == eArticleOperation.ReplaceExisting || articleOperation == eArticleOperation.CreateNew || (articleOperation == eArticleOperation.UpdateExisting && this.xmlTools.ExistsElement(xmlElementArticle, "PurchaseTaxFees")))
            {
                if (articleOperation == eArticleOperation.ReplaceExisting || articleOperation == eArticleOperation.UpdateExisting)
                {
                    this.CompanyDatabase.ArticlePurchaseTaxFees.DeleteAllOnSubmit(from aptf in this.CompanyDatabase.ArticlePurchaseTaxFees
                                                                                  where aptf.ArticleID == savedArticleID
                                                                                  select aptf);
                    this.CompanyDatabase.SubmitChanges();
                }
                bool hasPurchaseTaxFees = false;
                foreach (XmlNode taxFeeNode in xmlElementArticle.SelectNodes("PurchaseTaxFees/TaxFee"))
                {
                    TaxFee taxFeeFromCode = bftax.GetTaxFeeFromCode(this.xmlTools.GetString(taxFeeNode, "Code", "", ""));
                    if (taxFeeFromCode != null)
                    {
                        // The rate is looked up by the tax fee, FixedAmount and Percentage. A
                        // combination with no stored rate adds nothing.
                        TaxFeeRate taxFeeRate = bftax.GetTaxFeeRateFromValue(taxFeeFromCode, (decimal)this.xmlTools.GetDouble(taxFeeNode, "FixedAmount", new double?(0.0), new double?(0.0)), (float)this.xmlTools.GetDecimal(taxFeeNode, "Percentage", new decimal?(0m), new decimal?(0m)));
                        if (taxFeeRate != null)
                        {
                            this.CompanyDatabase.ArticlePurchaseTaxFees.InsertOnSubmit(new ArticlePurchaseTaxFee
                            {
                                ArticleID = savedArticleID,
                                TaxFeeRateID = taxFeeRate.ID
                            });
                            hasPurchaseTaxFees = true;
                        }
                    }
                }
                // When no purchase tax fee came from the XML, the family's tax fees with AppliesTo
                // 2 or 0 are copied. An empty or fully unmatched list therefore still gives the
                // article its family's fees.
                if (!hasPurchaseTaxFees)
                {
                    foreach (FamilyTaxFee taxFeeList in (from ftf in this.CompanyDatabase.FamilyTaxFees
                                                         where ftf.FamilyID == family.ID && (ftf.AppliesTo == 2 || ftf.AppliesTo == 0)
                                                         select ftf))
                    {
                        this.CompanyDatabase.ArticlePurchaseTaxFees.InsertOnSubmit(new ArticlePurchaseTaxFee
                        {
                            ArticleID = savedArticleID,
                            TaxFeeRateID = taxFeeList.TaxFeeRateID
                        });
                    }
                }
                this.CompanyDatabase.SubmitChanges();
            }
            // Sale tax fees are rebuilt like the purchase ones. Each row also carries a TaxUse,
            // and a fee rate is not stored twice with the same use.
            if (articleOperation == eArticleOperation.ReplaceExisting || articleOperation == eArticleOperation.CreateNew || (articleOperation == eArticleOperation.UpdateExisting && this.xmlTools.ExistsElement(xmlElementArticle, "SaleTaxFees")))
            {
                if (articleOperation == eArticleOperation.ReplaceExisting || articleOperation == eArticleOperation.UpdateExisting)
                {
                    this.CompanyDatabase.ArticleSaleTaxFees.DeleteAllOnSubmit(from astf in this.CompanyDatabase.ArticleSaleTaxFees
                                                                              where astf.ArticleID == savedArticleID
                                                                              select astf);
                    this.CompanyDatabase.SubmitChanges();
                }
                bool hasSaleTaxFees = false;
                foreach (XmlNode taxFeeNode in xmlElementArticle.SelectNodes("SaleTaxFees/TaxFee"))
                {
                    TaxFee taxFeeFromCode = bftax.GetTaxFeeFromCode(this.xmlTools.GetString(taxFeeNode, "Code", "", ""));
                    if (taxFeeFromCode != null)
                    {
                        TaxFeeRate taxFeeRate = bftax.GetTaxFeeRateFromValue(taxFeeFromCode, (decimal)this.xmlTools.GetDouble(taxFeeNode, "FixedAmount", new double?(0.0), new double?(0.0)), (float)this.xmlTools.GetDecimal(taxFeeNode, "Percentage", new decimal?(0m), new decimal?(0m)));
                        if (taxFeeRate != null)
                        {
                            // TaxUse starts as Internal and is replaced only by a non-empty TaxUse
                            // element. When TryParse fails it still overwrites taxUse with the
                            // enum's zero value.
                            eTaxUse taxUse = eTaxUse.Internal;
                            string taxUseText = this.xmlTools.GetString(taxFeeNode, "TaxUse", "", "");
                            if (!string.IsNullOrEmpty(taxUseText))
                            {
                                Enum.TryParse<eTaxUse>(taxUseText, out taxUse);
                            }
                            // The duplicate test queries stored rows for this article, rate and
                            // use. Only a newly queued row sets hasSaleTaxFees.
                            if (!this.CompanyDatabase.ArticleSaleTaxFees.Any((ArticleSaleTaxFee astf) => astf.ArticleID == savedArticleID && astf.TaxFeeRateID == taxFeeRate.ID && astf.TaxUse == (byte)taxUse))
                            {
                                this.CompanyDatabase.ArticleSaleTaxFees.InsertOnSubmit(new ArticleSaleTaxFee
                                {
                                    ArticleID = savedArticleID,
                                    TaxFeeRateID = taxFeeRate.ID,
                                    TaxUse = (byte)taxUse
                                });
                                hasSaleTaxFees = true;
                            }
                        }
                    }
                }
                // Without any inserted sale tax fee, the family's tax fees with AppliesTo 1 or 0
                // are copied together with their own TaxUse.
                if (!hasSaleTaxFees)
                {
                    foreach (FamilyTaxFee taxFee in (from ftf in this.CompanyDatabase.FamilyTaxFees
                                                     where ftf.FamilyID == family.ID && (ftf.AppliesTo == 1 || ftf.AppliesTo == 0)
                                                     select ftf))
                    {
                        this.CompanyDatabase.ArticleSaleTaxFees.InsertOnSubmit(new ArticleSaleTaxFee
                        {
                            ArticleID = savedArticleID,
                            TaxFeeRateID = taxFee.TaxFeeRateID,
                            TaxUse = taxFee.TaxUse
                        });
                    }
                }
                this.CompanyDatabase.SubmitChanges();
            }
            // Scale infos are rebuilt under the same rule. Each node adds a size and quantity
            // pair, both defaulting to 0.
            if (articleOperation == eArticleOperation.ReplaceExisting || articleOperation == eArticleOperation.CreateNew || (articleOperation == eArticleOperation.UpdateExisting && this.xmlTools.ExistsElement(xmlElementArticle, "ScaleInfos")))
            {
                if (articleOperation == eArticleOperation.ReplaceExisting || articleOperation == eArticleOperation.UpdateExisting)
                {
                    this.CompanyDatabase.ArticleScaleInfos.DeleteAllOnSubmit(from asi in this.CompanyDatabase.ArticleScaleInfos
                                                                             where asi.ArticleID == savedArticleID
                                                                             select asi);
                    this.CompanyDatabase.SubmitChanges();
                }
                foreach (XmlNode scaleInfoNode in xmlElementArticle.SelectNodes("ScaleInfos/ScaleInfo"))
                {
                    this.CompanyDatabase.ArticleScaleInfos.InsertOnSubmit(new ArticleScaleInfo
                    {
                        ArticleID = savedArticleID,
                        Size = (double)this.xmlTools.GetDouble(scaleInfoNode, "Size", 0.0, 0.0),
                        Quantity = (double)this.xmlTools.GetDouble(scaleInfoNode, "Quantity", 0.0, 0.0)
                    });
                }
                this.CompanyDatabase.SubmitChanges();
            }
            // Entities are rebuilt under the same rule. Each listed entity gets or updates its
            // ArticleEntity row and then its ArticleEntityPrice, and these are submitted node by
            // node.
            if (articleOperation == eArticleOperation.ReplaceExisting || articleOperation == eArticleOperation.CreateNew || (articleOperation == eArticleOperation.UpdateExisting && this.xmlTools.ExistsElement(xmlElementArticle, "Entities")))
            {
                if (articleOperation == eArticleOperation.ReplaceExisting || articleOperation == eArticleOperation.UpdateExisting)
                {
                    // The prices of the article's entities are deleted and submitted before the
                    // entities themselves, so no price row is left pointing at a removed entity.
                    foreach (ArticleEntity existingArticleEntity in (from ae in this.CompanyDatabase.ArticleEntities
                                                                     where ae.ArticleID == savedArticleID
                                                                     select ae))
                    {
                        this.CompanyDatabase.ArticleEntityPrices.DeleteAllOnSubmit(from aep in this.CompanyDatabase.ArticleEntityPrices
                                                                                   where aep.ArticleEntityID == existingArticleEntity.ID
                                                                                   select aep);
                    }
                    this.CompanyDatabase.SubmitChanges();
                    this.CompanyDatabase.ArticleEntities.DeleteAllOnSubmit(from ae in this.CompanyDatabase.ArticleEntities
                                                                           where ae.ArticleID == savedArticleID
                                                                           select ae);
                    this.CompanyDatabase.SubmitChanges();
                }
                // Nodes with no positive EntityCode or an unknown entity are skipped without
                // error.
                foreach (XmlNode entityNode in xmlElementArticle.SelectNodes("Entities/Entity"))
                {
                    int entityCode = (int)this.xmlTools.GetInt(entityNode, "EntityCode", 0, 0);
                    if (entityCode > 0)
                    {
                        Entity entity = bfentity.GetEntityFromCode(entityCode);
                        if (entity != null)
                        {
                            // After the clear-out above this usually finds nothing. It finds a row
                            // when the XML lists the same entity twice, and the later node then
                            // updates the row created by the earlier one. SingleOrDefault throws
                            // if more than one row matches.
                            ArticleEntity articleEntity = (from ae in this.CompanyDatabase.ArticleEntities
                                                           where ae.ArticleID == savedArticleID && ae.EntityID == entity.ID
                                                           select ae).SingleOrDefault<ArticleEntity>();
                            // A new link starts with price group "A" and Type 1. The element reads
                            // below may overwrite the group.
                            if (articleEntity == null)
                            {
                                articleEntity = new ArticleEntity
                                {
                                    ArticleID = savedArticleID,
                                    EntityID = entity.ID,
                                    GroupPrice = "A",
                                    Type = 1
                                };
                            }
                            // Each value falls back to what the row already holds, which for a new
                            // row means the defaults just set.
                            articleEntity.IsPreferedEntity = (bool)this.xmlTools.GetBoolean(entityNode, "IsPreferedEntity", new bool?(articleEntity.IsPreferedEntity));
                            articleEntity.EntityArticleCode = this.xmlTools.GetString(entityNode, "EntityArticleCode", "", articleEntity.EntityArticleCode);
                            articleEntity.GroupPrice = this.xmlTools.GetString(entityNode, "GroupPrice", "", articleEntity.GroupPrice);
                            Currency currency = null;
                            // The currency is changed only when a CurrencyCode element exists. A
                            // code that matches no currency then clears it to null.
                            if (this.xmlTools.ExistsElement(entityNode, "CurrencyCode"))
                            {
                                currency = bfcurrency.GetCurrencyFromCode(this.xmlTools.GetString(entityNode, "CurrencyCode", "", ""));
                                articleEntity.CurrencyID = ((currency != null) ? new int?(currency.ID) : null);
                            }
                            // The purchase unit is always rewritten and becomes null when the code
                            // is missing or unknown.
                            Unit unitFromCode = bfunit.GetUnitFromCode(this.xmlTools.GetString(entityNode, "PurchaseUnitCode"));
                            articleEntity.PurchaseUnitID = ((unitFromCode != null) ? new int?(unitFromCode.ID) : null);
                            // A row with no database ID yet is new and is queued for insert. A row
                            // found by the query is already tracked.
                            if (articleEntity.ID <= 0)
                            {
                                this.CompanyDatabase.ArticleEntities.InsertOnSubmit(articleEntity);
                            }
                            // Submitting here gives a new ArticleEntity its ID, which the price
                            // row below needs as ArticleEntityID.
                            this.CompanyDatabase.SubmitChanges();
                            // Marking this entity preferred clears the flag on the article's other
                            // entities. When several nodes are marked, the last one processed
                            // stays preferred.
                            if (articleEntity.IsPreferedEntity)
                            {
                                foreach (ArticleEntity otherArticleEntity in (from ae in this.CompanyDatabase.ArticleEntities
                                                                              where ae.ArticleID == savedArticleID && ae.EntityID != entity.ID && ae.IsPreferedEntity == true
                                                                              select ae))
                                {
                                    otherArticleEntity.IsPreferedEntity = false;
                                }
                                this.CompanyDatabase.SubmitChanges();
                            }
                            // The price currency is the entity's currency or, when that is null,
                            // the local currency taken from this.localCurrency.
                            int? entityCurrencyID = articleEntity.CurrencyID;
                            int priceCurrencyID = (entityCurrencyID != null) ? entityCurrencyID.GetValueOrDefault() : this.localCurrency.ID;
                            // The price row is looked up by entity link, currency and price group.
                            // When none exists, a new one is built with the resolved currency and
                            // the link's group.
                            ArticleEntityPrice articleEntityPrice = (from aep in this.CompanyDatabase.ArticleEntityPrices
                                                               where aep.ArticleEntityID == articleEntity.ID && aep.CurrencyID == articleEntity.CurrencyID && aep.GroupPrice == articleEntity.GroupPrice
                                                               select aep).SingleOrDefault<ArticleEntityPrice>();
                            if (articleEntityPrice == null)
                            {
                                articleEntityPrice = new ArticleEntityPrice
                                {
                                    ArticleEntityID = articleEntity.ID,
                                    CurrencyID = priceCurrencyID,
                                    GroupPrice = articleEntity.GroupPrice
                                };
                            }
                            // Cost prices fall back to the row's current values, which are zero
                            // for a newly built row.
                            articleEntityPrice.GrossCostPrice = (decimal)this.xmlTools.GetDecimal(entityNode, "GrossCostPrice", new decimal?(0m), new decimal?(articleEntityPrice.GrossCostPrice));
                            articleEntityPrice.NetCostPrice = (decimal)this.xmlTools.GetDecimal(entityNode, "NetCostPrice", new decimal?(0m), new decimal?(articleEntityPrice.NetCostPrice));
                            // The same ID test as for the entity decides whether the price row is
                            // queued for insert before it is submitted.
                            if (articleEntityPrice.ID <= 0)
                            {
                                this.CompanyDatabase.ArticleEntityPrices.InsertOnSubmit(articleEntityPrice);
                            }
                            this.CompanyDatabase.SubmitChanges();
                        }
                    }
                }
            }
            // Both Update and Replace report ArticleUpdated. Only the create path reaches
            // ArticleCreated.
            if (articleOperation == eArticleOperation.UpdateExisting || articleOperation == eArticleOperation.ReplaceExisting)
            {
                return eImportArticleFromXMLDocumentResult.ArticleUpdated;
            }
            return eImportArticleFromXMLDocumentResult.ArticleCreated;
        }
    }
}
