/*
 * Copies articles, entities and document lines between the company database and CSV files. The two
 * exports share one pattern. Each resets its settings' Result, builds ID-to-code dictionaries, and
 * sets the progress bounds to the record count. It then writes a header row and one row per record
 * through a CSV builder, saves with the settings' encoding, and zips if asked. Any exception is
 * stored in LastException with Result set to Exception. The entity import hands each row to
 * GetEntityXmlElement and then to ImportEntityFromXMLDocument. ExportDetailsToCSV reports through
 * its return value and out message instead of a settings object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using DorneTia;

namespace Web.BusinessFunctions
{
    public partial class BFImportExport
    {
        #region Articles and entities in CSV files

        /// <summary>
        /// Writes every article to a CSV file in the columns the article import reads (the same
        /// file imports back): codes, family levels, first bar code, units, local currency prices
        /// of group "A" per sell unit, sale taxes, exemption reason, remarks and entities. The
        /// file is zipped when asked. The outcome goes to ExportArticlesSettings.Result.
        /// </summary>
        public void ProcessExportArticlesToCSVFile()
        {
            cExportArticlesSettings settings = ExportArticlesSettings;
            // Result is reset first, so a caller polling the settings sees NotDefined until the
            // run ends with AllOk or Exception.
            settings.Result = eImportExportResult.NotDefined;
            try
            {
                // The lookups are built once, so rows need no query for unit or family codes. An
                // ID absent from a dictionary makes its indexer throw KeyNotFoundException, which
                // ends the whole export as Exception with no file saved.
                Dictionary<int, Unit> units = CompanyDatabase.Units.ToDictionary(u => u.ID);
                Dictionary<int, string> families = CompanyDatabase.Families.ToDictionary(f => f.ID, f => f.FamilyCode.ToString());
                Dictionary<int, string> subFamilies = CompanyDatabase.SubFamilies.ToDictionary(f => f.ID, f => f.Code.ToString());
                Dictionary<int, string> subSubFamilies = CompanyDatabase.SubSubFamilies.ToDictionary(f => f.ID, f => f.Code.ToString());
                Dictionary<int, string> subSubSubFamilies = CompanyDatabase.SubSubSubFamilies.ToDictionary(f => f.ID, f => f.Code.ToString());
                Dictionary<int, string> taxExemptionReasons = CompanyDatabase.TaxExemptionReasons.ToDictionary(ter => ter.ID, ter => ter.Code);
                // Sorting by ArticleCode gives a stable row order between runs.
                List<Article> articles = CompanyDatabase.Articles.OrderBy(a => a.ArticleCode).ToList();

                settings.ProgressCurrent = 0;
                // Each written row adds one to ProgressCurrent, so it reaches ProgressMaximum
                // exactly when the loop finishes.
                settings.ProgressMaximum = articles.Count;

                CSV csv = new CSV();
                // The 38 header names must stay in the same order as the values appended per row
                // below. The two external tax columns come last, after Entities, not beside the
                // internal ones.
                csv.AppendMultiple("Code", "Designation", "Type", "Family", "SubFamily", "SubSubFamily", "SubSubSubFamily", "BarCode", "StockUnit", "SellUnit", "PurchaseUnit",
                    "GrossCostPrice", "NetCostPrice", "InternalTaxFee", "InternalTaxFeeRate", "TaxExemptionReason",
                    "SalesPrice1WithoutTaxes", "SalesPrice1WithTaxes", "SalesPrice2WithoutTaxes", "SalesPrice2WithTaxes", "SalesPrice3WithoutTaxes", "SalesPrice3WithTaxes",
                    "SalesPrice4WithoutTaxes", "SalesPrice4WithTaxes", "SalesPrice5WithoutTaxes", "SalesPrice5WithTaxes", "SalesPrice6WithoutTaxes", "SalesPrice6WithTaxes",
                    "SalesPrice7WithoutTaxes", "SalesPrice7WithTaxes", "SalesPrice8WithoutTaxes", "SalesPrice8WithTaxes", "SalesPrice9WithoutTaxes", "SalesPrice9WithTaxes",
                    "Remarks", "Entities", "ExternalTaxFee", "ExternalTaxFeeRate");
                csv.EndLine();

                foreach (Article article in articles)
                {
                    int articleID = article.ID;
                    Unit sellUnit = units[article.SellUnitID];
                    // A sell unit whose AbsoluteValue is 0 counts as 1, so the division below
                    // cannot divide by zero. For example, a unit of 12 and a sales price of 24
                    // give 2 in the file.
                    decimal sellUnitAbsoluteValue = (decimal)(sellUnit.AbsoluteValue == 0 ? 1 : sellUnit.AbsoluteValue);
                    // This is one query per article. If several prices match, FirstOrDefault takes
                    // whichever the query yields first. If none match, price is null and the cost
                    // and sales price columns are left empty.
                    ArticlePrice price = CompanyDatabase.ArticlePrices.FirstOrDefault(ap => ap.ArticleID == articleID && ap.CurrencyID == generalConfiguration.LocalCurrencyID && ap.GroupPrice == "A");
                    var saleTaxes = (from astf in CompanyDatabase.ArticleSaleTaxFees
                                     join tfr in CompanyDatabase.TaxFeeRates on astf.TaxFeeRateID equals tfr.ID
                                     join tf in CompanyDatabase.TaxFees on tfr.TaxFeeID equals tf.ID
                                     where astf.ArticleID == articleID
                                     select new { astf.TaxUse, tf.Code, tf.Type, tfr.Percentage, tfr.FixedAmount }).ToList();
                    // Only the first sale tax of each use is exported; any further taxes of the
                    // same use are not written.
                    var internalTax = saleTaxes.FirstOrDefault(t => t.TaxUse == (byte)eTaxUse.Internal);
                    var externalTax = saleTaxes.FirstOrDefault(t => t.TaxUse == (byte)eTaxUse.External);
                    // Type 1 writes the fixed amount and any other type writes the percentage.
                    // ToString uses the current culture, so the decimal separator follows it.
                    Func<byte, float, decimal, string> rate = (type, percentage, fixedAmount) => type == 1 ? fixedAmount.ToString() : percentage.ToString();

                    csv.Append(article.ArticleCode);
                    csv.Append(article.Designation);
                    // The type is written as the enum name; a value not defined in eArticleType
                    // comes out as its number.
                    csv.Append(((eArticleType)article.ArticleType).ToString());
                    csv.Append(families[article.FamilyID]);
                    csv.Append(article.SubFamilyID.HasValue ? subFamilies[article.SubFamilyID.Value] : "");
                    csv.Append(article.SubSubFamilyID.HasValue ? subSubFamilies[article.SubSubFamilyID.Value] : "");
                    csv.Append(article.SubSubSubFamilyID.HasValue ? subSubSubFamilies[article.SubSubSubFamilyID.Value] : "");
                    // The bar code with the lowest ID is exported, or an empty field when the
                    // article has none.
                    csv.Append(CompanyDatabase.ArticleBarCodes.Where(abc => abc.ArticleID == articleID).OrderBy(abc => abc.ID).Select(abc => abc.BarcodeID).FirstOrDefault() ?? "");
                    csv.Append(units[article.StockUnitID].UnitCode);
                    csv.Append(sellUnit.UnitCode);
                    csv.Append(units[article.PurchaseUnitID].UnitCode);
                    if (price != null)
                    {
                        csv.Append(price.GrossCostPrice);
                        csv.Append(price.NetCostPrice);
                    }
                    else
                    {
                        // The two empty fields take the place of the cost prices, so later values
                        // stay under their headers.
                        csv.AppendEmpty(2);
                    }
                    csv.Append(internalTax != null ? internalTax.Code : "");
                    csv.Append(internalTax != null ? rate(internalTax.Type, internalTax.Percentage, internalTax.FixedAmount) : "");
                    // The exemption reason is written as its code, found through the dictionary
                    // built above.
                    csv.Append(article.TaxExemptionReasonID.HasValue ? taxExemptionReasons[article.TaxExemptionReasonID.Value] : "");
                    if (price != null)
                    {
                        decimal[] salesPrices = new decimal[]
                        {
                            price.SalesPrice1WithoutTaxesFees, price.SalesPrice1WithTaxesFees, price.SalesPrice2WithoutTaxesFees, price.SalesPrice2WithTaxesFees,
                            price.SalesPrice3WithoutTaxesFees, price.SalesPrice3WithTaxesFees, price.SalesPrice4WithoutTaxesFees, price.SalesPrice4WithTaxesFees,
                            price.SalesPrice5WithoutTaxesFees, price.SalesPrice5WithTaxesFees, price.SalesPrice6WithoutTaxesFees, price.SalesPrice6WithTaxesFees,
                            price.SalesPrice7WithoutTaxesFees, price.SalesPrice7WithTaxesFees, price.SalesPrice8WithoutTaxesFees, price.SalesPrice8WithTaxesFees,
                            price.SalesPrice9WithoutTaxesFees, price.SalesPrice9WithTaxesFees
                        };
                        // The import multiplies sales prices by the sell unit, so they are
                        // written per unit of it.
                        foreach (decimal salesPrice in salesPrices)
                        {
                            csv.Append(salesPrice / sellUnitAbsoluteValue);
                        }
                    }
                    else
                    {
                        // Eighteen fields cover the nine sales prices, each without and with
                        // taxes.
                        csv.AppendEmpty(18);
                    }
                    // Remarks are exported only when UseExternalRemarks is set.
                    csv.Append(article.UseExternalRemarks ? article.ExternalRemarks : "");
                    // All linked entity codes go into one field, ordered by code and separated by
                    // commas.
                    csv.Append(string.Join(",", (from ae in CompanyDatabase.ArticleEntities
                                                 join e in CompanyDatabase.Entities on ae.EntityID equals e.ID
                                                 where ae.ArticleID == articleID
                                                 orderby e.Code
                                                 select e.Code).ToList()));
                    csv.Append(externalTax != null ? externalTax.Code : "");
                    csv.Append(externalTax != null ? rate(externalTax.Type, externalTax.Percentage, externalTax.FixedAmount) : "");
                    csv.EndLine();

                    // If an exception occurs mid-loop, these counters show how far the run got,
                    // but nothing is saved.
                    settings.TotalProcessedSuccessfully++;
                    settings.ProgressCurrent++;
                }

                // The whole file is built in memory and written only here, after every row
                // succeeded.
                csv.Save(settings.CSVFullFilename, settings.Encoding);
                // When compressing, ResultFullFilename is the path ZipTools.Compress returns;
                // otherwise it is the CSV path itself.
                settings.ResultFullFilename = settings.Compress ? ZipTools.Compress(settings.CSVFullFilename) : settings.CSVFullFilename;
                settings.Result = eImportExportResult.AllOk;
            }
            catch (Exception ex)
            {
                // The exception is not rethrown; callers learn of failure only through Result and
                // LastException.
                settings.LastException = ex;
                settings.Result = eImportExportResult.Exception;
            }
        }

        /// <summary>
        /// Writes every entity not anonymised to a CSV file in the columns the entity import reads
        /// (the same file imports back), its personal data decrypted. The file is zipped when
        /// asked. The outcome goes to ExportEntitiesSettings.Result.
        /// </summary>
        public void ProcessExportEntitiesToCSVFile()
        {
            cExportEntitiesSettings settings = ExportEntitiesSettings;
            settings.Result = eImportExportResult.NotDefined;
            try
            {
                Dictionary<int, string> countries = CompanyDatabase.Countries.ToDictionary(c => c.ID, c => c.Code);
                Dictionary<int, string> salesPersons = CompanyDatabase.SalesPersons.ToDictionary(sp => sp.ID, sp => sp.SalesPersonCode);
                Dictionary<int, string> paymentConditions = CompanyDatabase.PaymentConditions.ToDictionary(pc => pc.ID, pc => pc.PaymentConditionCode);
                // Anonymised entities are excluded and the rest are sorted by code.
                List<Entity> entities = CompanyDatabase.Entities.Where(e => !e.IsAnonymised).OrderBy(e => e.Code).ToList();

                settings.ProgressCurrent = 0;
                settings.ProgressMaximum = entities.Count;

                CSV csv = new CSV();
                csv.AppendMultiple("Code", "Name", "Type", "TaxPayerID", "Address", "ZipCode", "Location", "Country", "Phone", "Fax", "MobilePhone", "Email", "WebPage",
                    "AllowAccessToPersonalInformation", "ExpirationDate", "SalesPerson", "PaymentCondition", "CanAffectRetemptionAtSource", "InMailingList", "Account", "Remarks");
                csv.EndLine();

                // Empty or null stored values become an empty field without being passed to
                // decryption. The address, contact and web fields are decrypted, while name, tax
                // payer ID, account and remarks are written as stored.
                Func<string, string> decrypt = text => string.IsNullOrEmpty(text) ? "" : Encryption.GenericDecryptWithKey(text);
                foreach (Entity entity in entities)
                {
                    csv.Append(entity.Code.ToString());
                    csv.Append(entity.Name);
                    csv.Append(((eEntityType)entity.EntityType).ToString());
                    csv.Append(entity.TaxPayerID);
                    csv.Append(decrypt(entity.Address));
                    csv.Append(decrypt(entity.ZipCode));
                    csv.Append(decrypt(entity.Location));
                    // CountryID is not nullable here, so a missing country code throws and ends
                    // the export as Exception.
                    csv.Append(countries[entity.CountryID]);
                    csv.Append(decrypt(entity.Phone));
                    csv.Append(decrypt(entity.Fax));
                    csv.Append(decrypt(entity.MobilePhone));
                    csv.Append(decrypt(entity.Email));
                    csv.Append(decrypt(entity.WebPage));
                    // The import reads "1" as true.
                    csv.Append(entity.GDPRAllowAccessToPersonalInformation ? "1" : "0");
                    csv.Append(entity.GDPRPersonalInformationAccessExpirationDate);
                    // Optional sales person and payment condition are written as their codes, or
                    // empty when unset.
                    csv.Append(entity.SalesPersonID.HasValue ? salesPersons[entity.SalesPersonID.Value] : "");
                    csv.Append(entity.PaymentConditionID.HasValue ? paymentConditions[entity.PaymentConditionID.Value] : "");
                    csv.Append(entity.CanAffectRetemptionAtSource ? "1" : "0");
                    csv.Append(entity.InMailingList ? "1" : "0");
                    csv.Append(entity.Account);
                    csv.Append(entity.Remarks);
                    csv.EndLine();

                    settings.TotalProcessedSuccessfully++;
                    settings.ProgressCurrent++;
                }

                csv.Save(settings.CSVFullFilename, settings.Encoding);
                settings.ResultFullFilename = settings.Compress ? ZipTools.Compress(settings.CSVFullFilename) : settings.CSVFullFilename;
                settings.Result = eImportExportResult.AllOk;
            }
            catch (Exception ex)
            {
                settings.LastException = ex;
                settings.Result = eImportExportResult.Exception;
            }
        }

        /// <summary>
        /// Imports every CSV data row as an entity (created, or updated when asked) and records
        /// the outcome in ImportEntitiesSettings.Result; errors are caught and stored.
        /// </summary>
        public void ProcessImportEntitiesFromCSVFile()
        {
            cImportEntitiesSettings settings = ImportEntitiesSettings;
            settings.Result = eImportExportResult.NotDefined;
            try
            {
                CSV csv = new CSV();
                // Import is given three callbacks before the encoding. The first receives the line
                // count to set progress, the second tests whether a row is the header, and the
                // third handles each row. The header test matches the row written by the entity
                // export, whose first column is "Code".
                csv.Import(settings.CSVFullFilename, totalLines =>
                {
                    settings.ProgressCurrent = 0;
                    settings.ProgressMaximum = totalLines;
                }, fields => fields[eImportEntityField.Code] == "Code", fields =>
                {
                    Entity entity;
                    // The Update setting decides whether an entity that already exists is updated
                    // or skipped; the out entity is not used here.
                    eImportEntityFromXMLDocumentResult result = ImportEntityFromXMLDocument(GetEntityXmlElement(fields), settings.Company, settings.Update ? eImportIfExists.Update : eImportIfExists.Skip, out entity);
                    // Only created or updated rows count as successes; other results neither count
                    // nor stop the import.
                    if (result == eImportEntityFromXMLDocumentResult.EntityCreated || result == eImportEntityFromXMLDocumentResult.EntityUpdated)
                        settings.TotalProcessedSuccessfully++;
                    // The guard stops ProgressCurrent from going past ProgressMaximum when more
                    // rows are handled than the count reported.
                    if (settings.ProgressCurrent < settings.ProgressMaximum)
                        settings.ProgressCurrent++;
                }, settings.Encoding);

                // AllOk is set even when some rows were skipped or rejected;
                // TotalProcessedSuccessfully shows how many took effect.
                settings.Result = eImportExportResult.AllOk;
            }
            catch (Exception ex)
            {
                settings.LastException = ex;
                settings.Result = eImportExportResult.Exception;
            }
        }

        /// <summary>
        /// Builds one &lt;Entity&gt; element from a row of the entity import file. Columns past
        /// the end of a short row are left out.
        /// </summary>
        private XmlElement GetEntityXmlElement(string[] fields)
        {
            // The element is built as text. If the result is not well-formed XML, LoadXml below
            // throws, and the exception leaves the row callback and ends the import as Exception.
            StringBuilder entityXmlElementText = new StringBuilder("<Entity>");
            entityXmlElementText.Append(GetFieldElement(fields, eImportEntityField.Code, "Code"));
            entityXmlElementText.Append(GetFieldElement(fields, eImportEntityField.Name, "Name"));
            entityXmlElementText.Append(GetFieldElement(fields, eImportEntityField.Type, "EntityType"));
            entityXmlElementText.Append(GetFieldElement(fields, eImportEntityField.TaxPayerID, "TaxPayerID"));
            entityXmlElementText.Append(GetFieldElement(fields, eImportEntityField.Address, "Address"));
            entityXmlElementText.Append(GetFieldElement(fields, eImportEntityField.ZipCode, "ZipCode"));
            entityXmlElementText.Append(GetFieldElement(fields, eImportEntityField.Location, "Location"));
            entityXmlElementText.Append(GetFieldElement(fields, eImportEntityField.Country, "CountryCode"));
            entityXmlElementText.Append(GetFieldElement(fields, eImportEntityField.Phone, "Phone"));
            entityXmlElementText.Append(GetFieldElement(fields, eImportEntityField.Fax, "Fax"));
            entityXmlElementText.Append(GetFieldElement(fields, eImportEntityField.MobilePhone, "MobilePhone"));
            entityXmlElementText.Append(GetFieldElement(fields, eImportEntityField.Email, "Email"));
            entityXmlElementText.Append(GetFieldElement(fields, eImportEntityField.WebPage, "WebPage"));
            // The boolean columns take a formatter so the XML holds "true" or "false".
            entityXmlElementText.Append(GetFieldElement<bool>(fields, eImportEntityField.AllowAccessToPersonalInformation, "GDPRAllowAccessToPersonalInformation", value => value ? "true" : "false"));
            // The expiration date column is typed as DateTime and passed without a formatter.
            entityXmlElementText.Append(GetFieldElement<DateTime>(fields, eImportEntityField.ExpirationDate, "GDPRPersonalInformationAccessExpirationDate"));
            entityXmlElementText.Append(GetFieldElement(fields, eImportEntityField.SalesPerson, "SalesPersonCode"));
            entityXmlElementText.Append(GetFieldElement(fields, eImportEntityField.PaymentCondition, "PaymentConditionCode"));
            entityXmlElementText.Append(GetFieldElement<bool>(fields, eImportEntityField.CanAffectRetemptionAtSource, "CanAffectRetemptionAtSource", value => value ? "true" : "false"));
            entityXmlElementText.Append(GetFieldElement<bool>(fields, eImportEntityField.InMailingList, "InMailingList", value => value ? "true" : "false"));
            entityXmlElementText.Append(GetFieldElement(fields, eImportEntityField.Account, "Account"));
            entityXmlElementText.Append(GetFieldElement(fields, eImportEntityField.Remarks, "Remarks"));
            entityXmlElementText.Append("</Entity>");

            XmlDocument entityXmlDocument = new XmlDocument();
            entityXmlDocument.LoadXml(entityXmlElementText.ToString());
            // Only the root element is returned; the XmlDocument exists just to parse the text.
            return entityXmlDocument.DocumentElement;
        }

        /// <summary>
        /// Writes the lines of a document to a CSV file that the document lines import reads back:
        /// article code, designation, quantity and unit code, separated by ";" (descriptive,
        /// canceled and dependent lines left out).
        /// </summary>
        public eExportDetailsToCSVResult ExportDetailsToCSV(DocumentHeader DocumentHeader, string FullPathFilename, out string ErrorMessage)
        {
            ErrorMessage = "";
            try
            {
                int documentHeaderID = DocumentHeader.ID;
                // Only lines of this document that are not descriptive, not canceled and have no
                // parent line are kept. The inner joins also drop any line whose article or unit
                // is not found. Lines keep their SortOrder.
                var details = (from dd in CompanyDatabase.DocumentDetails
                               join a in CompanyDatabase.Articles on dd.ArticleID equals a.ID
                               join u in CompanyDatabase.Units on dd.UnitID equals u.ID
                               where dd.DocumentHeaderID == documentHeaderID && !dd.IsDescriptive && !dd.IsCanceled && dd.ParentDocumentDetailID == null
                               orderby dd.SortOrder
                               select new { a.ArticleCode, dd.Designation, dd.Quantity, dd.IsTare, u.UnitCode }).ToList();

                // A semicolon in a designation becomes a comma, so each line keeps four columns.
                // Tare lines are written with a negated quantity: a tare of 3 becomes "-3". The
                // quantity text follows the current culture.
                List<string> lines = details.Select(d => string.Join(";", d.ArticleCode, (d.Designation ?? "").Replace(";", ","), (d.IsTare ? -d.Quantity : d.Quantity).ToString(), d.UnitCode)).ToList();
                // No header line is written, an existing file is overwritten, and a document with
                // no qualifying lines yields an empty file.
                System.IO.File.WriteAllLines(FullPathFilename, lines);
                return eExportDetailsToCSVResult.AllOk;
            }
            catch (Exception ex)
            {
                // The caller gets the formatted exception text through ErrorMessage together with
                // the Exception result.
                ErrorMessage = Global.GetFormatedException(ex);
                return eExportDetailsToCSVResult.Exception;
            }
        }

        #endregion
    }
}
