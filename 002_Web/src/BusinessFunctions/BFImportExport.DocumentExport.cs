/*
 * Builds an XML export of one stored document: a root element "x:Winmax4Document" in the
 * "urn:Winmax4Document" namespace holding a Header element and a Details element, then validates
 * the result against the document XSD. Header fields come from the DocumentHeader passed in, plus
 * lookups in CompanyDatabase for codes behind foreign keys. Each detail line is read from
 * CompanyDatabase.DocumentDetails. Payment types, batches, serial numbers, composition and taxes
 * are filled in by the class's GetPaymentTypes, GetBatches, GetSerialNumbers, GetComposition and
 * GetTaxes helpers, each given an empty container element to fill. The instance fields
 * CompanyDatabase, generalConfiguration and xmlTools are used throughout, and validation errors
 * are read back from xmlTools after it validates.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Xml;
using DorneTia;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.IO;
using System.Data.SqlTypes;
using static Web.CertificationTools;

namespace Web.BusinessFunctions
{
    public partial class BFImportExport
    {
        /// <summary>
        /// Returns AllOk when the built XML passes XSD validation and ValidationError otherwise.
        /// Validation text goes into ErrorMessage. xmlDoc is handed back in both cases, so callers
        /// get the document even when it is invalid. There is no try/catch here, so a failing First
        /// or Single lookup throws out of the method instead of producing a result value.
        /// </summary>
        public eExportDocumentToXMLDocumentResult ExportDocumentToXML(eCertificationCountry companyCertificationCountry, string ApplicationName, string ApplicationVersion, DocumentHeader DocumentHeader, out XmlDocument xmlDoc, out string ErrorMessage)
        {
            // Starts as NotDefined; both branches of the validation step at the end overwrite it
            // before the return.
            eExportDocumentToXMLDocumentResult result = eExportDocumentToXMLDocumentResult.NotDefined;

            // The currency record is used only for the CurrencyCode header element.
            Currency currencyInfo = new BFCurrency(CompanyDatabase).GetCurrencyInfo(DocumentHeader.DocumentCurrencyID);
            // bfDocument formats the document number and bfEntity resolves the entity codes on
            // detail lines; both share this class's database context and configuration.
            BFDocument bfDocument = new BFDocument(CompanyDatabase, generalConfiguration);
            BFEntity bfEntity = new BFEntity(CompanyDatabase, generalConfiguration);

            // ErrorMessage stays empty on success and also when validation fails with neither
            // error messages nor an exception recorded.
            ErrorMessage = "";

            // TA information is optional; when no row exists for this header, TADocCodeID is
            // written as an empty element.
            DocumentHeaderTAInformation taInformation = CompanyDatabase.DocumentHeaderTAInformations.FirstOrDefault(dhtai => dhtai.DocumentHeaderID == DocumentHeader.ID);


            // The declaration is appended first, so it precedes the root element that is attached
            // at the very end.
            xmlDoc = new XmlDocument();
            xmlDoc.AppendChild(xmlDoc.CreateXmlDeclaration("1.0", "utf-8", null));
            // The root is built here but attached to xmlDoc only after Header and Details have
            // been filled, just before validation.
            XmlElement xmlNodeRoot = xmlDoc.CreateElement("x", "Winmax4Document", "urn:Winmax4Document");

            XmlElement headerNode = xmlTools.CreateElement(xmlDoc, "Header", "", null);
            headerNode.AppendChild(xmlTools.CreateElement(xmlDoc, "ApplicationName", ApplicationName, null));
            headerNode.AppendChild(xmlTools.CreateElement(xmlDoc, "ApplicationVersion", ApplicationVersion, null));
            headerNode.AppendChild(xmlTools.CreateElement(xmlDoc, "CurrencyCode", currencyInfo.CurrencyCode, null));
            headerNode.AppendChild(xmlTools.CreateElement(xmlDoc, "TerminalConfigurationCode", DocumentHeader.TerminalConfiguration.Code.ToString(), null));
            headerNode.AppendChild(xmlTools.CreateElement(xmlDoc, "DocumentTypeCode", DocumentHeader.DocumentType.Code, null));
            // The visible document number depends on the certification country, so the same header
            // can export different numbers for different countries.
            headerNode.AppendChild(xmlTools.CreateElement(xmlDoc, "DocumentNumber", bfDocument.GetDocumentNumberInVisualFormat(companyCertificationCountry, DocumentHeader), null));
            // Part number and part serial are written together and only when a part number exists;
            // the serial is not checked on its own.
            if (DocumentHeader.DocumentNumberPartNumber.HasValue)
            {
                headerNode.AppendChild(xmlTools.CreateElement(xmlDoc, "DocumentNumberPartNumber", DocumentHeader.DocumentNumberPartNumber.ToString(), null));
                headerNode.AppendChild(xmlTools.CreateElement(xmlDoc, "DocumentNumberPartSerial", DocumentHeader.DocumentNumberPartSerial, null));
            }
            // DocumentDate is always written, while DueDate and DeliveryDate below are left out
            // entirely when null.
            headerNode.AppendChild(xmlTools.CreateElement(xmlDoc, "DocumentDate", xmlTools.ConvertDateTimeToXML(DocumentHeader.DocumentDate), null));
            if (DocumentHeader.DueDate.HasValue)
            {
                headerNode.AppendChild(xmlTools.CreateElement(xmlDoc, "DueDate", xmlTools.ConvertDateTimeToXML(DocumentHeader.DueDate.Value), null));
            }
            if (DocumentHeader.DeliveryDate.HasValue)
            {
                headerNode.AppendChild(xmlTools.CreateElement(xmlDoc, "DeliveryDate", xmlTools.ConvertDateTimeToXML(DocumentHeader.DeliveryDate.Value), null));
            }
            // Payment condition, shipping type and sales person are written as empty elements
            // rather than omitted when their IDs are null, so the element is always present.
            headerNode.AppendChild(xmlTools.CreateElement(xmlDoc, "PaymentConditionCode", DocumentHeader.PaymentConditionID.HasValue == true ? DocumentHeader.PaymentCondition.PaymentConditionCode : "", null));
            headerNode.AppendChild(xmlTools.CreateElement(xmlDoc, "ShippingTypeCode", DocumentHeader.ShippingTypeID.HasValue == true ? DocumentHeader.ShippingType.ShippingTypeCode : "", null));
            headerNode.AppendChild(xmlTools.CreateElement(xmlDoc, "SalesPersonCode", DocumentHeader.SalesPersonID.HasValue == true ? DocumentHeader.SalesPerson.SalesPersonCode : "", null));
            // A document without an entity exports EntityCode "0" instead of an empty element.
            headerNode.AppendChild(xmlTools.CreateElement(xmlDoc, "EntityCode", DocumentHeader.EntityID.HasValue == false ? "0" : DocumentHeader.Entity.Code.ToString(), null));
            // First throws InvalidOperationException if EntityCountryID matches no country, which
            // aborts the whole export.
            headerNode.AppendChild(xmlTools.CreateElement(xmlDoc, "EntityCountryCode", CompanyDatabase.Countries.Where(c => c.ID == DocumentHeader.EntityCountryID).Select(c => c.Code).First(), null));
            headerNode.AppendChild(xmlTools.CreateElement(xmlDoc, "EntityName", DocumentHeader.EntityName, null));
            headerNode.AppendChild(xmlTools.CreateElement(xmlDoc, "EntityTaxPayerID", DocumentHeader.EntityTaxPayerID, null));
            headerNode.AppendChild(xmlTools.CreateElement(xmlDoc, "EntityAddress", DocumentHeader.EntityAddress, null));
            headerNode.AppendChild(xmlTools.CreateElement(xmlDoc, "EntityZipCode", DocumentHeader.EntityZipCode, null));
            headerNode.AppendChild(xmlTools.CreateElement(xmlDoc, "EntityLocation", DocumentHeader.EntityLocation, null));
            if (DocumentHeader.EntityAreaID != null)
            {
                // Single throws if the area ID matches zero rows or more than one.
                headerNode.AppendChild(xmlTools.CreateElement(xmlDoc, "EntityAreaCode", CompanyDatabase.Areas.Single(a => a.ID == DocumentHeader.EntityAreaID).AreaCode, null));
            }
            // The source warehouse is always looked up and written; only the target warehouse
            // below is optional.
            headerNode.AppendChild(xmlTools.CreateElement(xmlDoc, "SourceWarehouseCode", CompanyDatabase.Warehouses.Where(w => w.ID == DocumentHeader.SourceWarehouseID).Select(w => w.WarehouseCode).First().ToString(), null));
            if (DocumentHeader.TargetWarehouseID.HasValue)
            {
                headerNode.AppendChild(xmlTools.CreateElement(xmlDoc, "TargetWarehouseCode", CompanyDatabase.Warehouses.Where(w => w.ID == DocumentHeader.TargetWarehouseID).Select(w => w.WarehouseCode).First().ToString(), null));
            }
            headerNode.AppendChild(xmlTools.CreateElement(xmlDoc, "LoadAddress", DocumentHeader.LoadAddress, null));
            headerNode.AppendChild(xmlTools.CreateElement(xmlDoc, "LoadLocation", DocumentHeader.LoadLocation, null));
            headerNode.AppendChild(xmlTools.CreateElement(xmlDoc, "LoadZipCode", DocumentHeader.LoadZipCode, null));
            // Load and unload country codes and date/times are emitted only when set, while the
            // address, zip and location texts are always written.
            if (DocumentHeader.LoadCountryID.HasValue)
            {
                headerNode.AppendChild(xmlTools.CreateElement(xmlDoc, "LoadCountryCode", CompanyDatabase.Countries.Where(c => c.ID == DocumentHeader.LoadCountryID).First().Code, null));
            }
            if (DocumentHeader.LoadDateTime != null)
            {
                headerNode.AppendChild(xmlTools.CreateElement(xmlDoc, "LoadDateTime", xmlTools.ConvertDateTimeToXML(DocumentHeader.LoadDateTime.Value), null));
            }
            headerNode.AppendChild(xmlTools.CreateElement(xmlDoc, "LoadVehicleLicensePlate", DocumentHeader.LoadVehicleLicensePlate, null));
            headerNode.AppendChild(xmlTools.CreateElement(xmlDoc, "UnloadAddress", DocumentHeader.UnloadAddress, null));
            if (DocumentHeader.UnloadCountryID != null)
            {
                headerNode.AppendChild(xmlTools.CreateElement(xmlDoc, "UnloadCountryCode", CompanyDatabase.Countries.Where(c => c.ID == DocumentHeader.UnloadCountryID).First().Code, null));
            }
            headerNode.AppendChild(xmlTools.CreateElement(xmlDoc, "UnloadZipCode", DocumentHeader.UnloadZipCode, null));
            headerNode.AppendChild(xmlTools.CreateElement(xmlDoc, "UnloadLocation", DocumentHeader.UnloadLocation, null));
            if (DocumentHeader.UnloadDateTime != null)
            {
                headerNode.AppendChild(xmlTools.CreateElement(xmlDoc, "UnloadDateTime", xmlTools.ConvertDateTimeToXML(DocumentHeader.UnloadDateTime.Value), null));
            }
            headerNode.AppendChild(xmlTools.CreateElement(xmlDoc, "Remarks", DocumentHeader.Remarks, null));
            // Percentages are written with ConvertFloatToXML, while the money totals that follow
            // use ConvertDecimalToXML.
            headerNode.AppendChild(xmlTools.CreateElement(xmlDoc, "DocumentDiscountPercentage", xmlTools.ConvertFloatToXML(DocumentHeader.DocumentDiscountPercentage), null));
            headerNode.AppendChild(xmlTools.CreateElement(xmlDoc, "RetemptionAtSourcePercentage", xmlTools.ConvertFloatToXML(DocumentHeader.RetemptionAtSourcePercentage), null));
            headerNode.AppendChild(xmlTools.CreateElement(xmlDoc, "TotalHandlingShippingWithoutTaxes", xmlTools.ConvertDecimalToXML(DocumentHeader.TotalHandlingShippingWithoutTaxes), null));
            headerNode.AppendChild(xmlTools.CreateElement(xmlDoc, "TotalWithoutTaxesAfterDiscounts", xmlTools.ConvertDecimalToXML(DocumentHeader.TotalWithoutTaxesAfterDiscounts), null));
            headerNode.AppendChild(xmlTools.CreateElement(xmlDoc, "TotalTaxesApplied", xmlTools.ConvertDecimalToXML(DocumentHeader.TotalTaxesApplied), null));
            headerNode.AppendChild(xmlTools.CreateElement(xmlDoc, "TotalTaxesExempted", xmlTools.ConvertDecimalToXML(DocumentHeader.TotalTaxesExempted), null));
            headerNode.AppendChild(xmlTools.CreateElement(xmlDoc, "TotalTaxesReverted", xmlTools.ConvertDecimalToXML(DocumentHeader.TotalTaxesReverted), null));
            headerNode.AppendChild(xmlTools.CreateElement(xmlDoc, "Total", xmlTools.ConvertDecimalToXML(DocumentHeader.Total), null));
            // Flags are compared with == true, so true writes "1" and anything else writes "0".
            headerNode.AppendChild(xmlTools.CreateElement(xmlDoc, "IsPOS", (DocumentHeader.IsPOS == true ? "1" : "0"), null));
            headerNode.AppendChild(xmlTools.CreateElement(xmlDoc, "IsClosed", (DocumentHeader.IsClosed == true ? "1" : "0"), null));
            headerNode.AppendChild(xmlTools.CreateElement(xmlDoc, "IsDeleted", (DocumentHeader.IsDeleted == true ? "1" : "0"), null));
            // IsExternal is derived rather than stored: it is "1" only when
            // ApplicationSerialNumber equals this exact literal, and "0" for any other value,
            // including null.
            headerNode.AppendChild(xmlTools.CreateElement(xmlDoc, "IsExternal", (DocumentHeader.ApplicationSerialNumber == "999999XXX-999999-9999" ? "1" : "0"), null));
            // GetPaymentTypes receives an empty PaymentTypes element and the header ID, and its
            // return value is what gets appended.
            headerNode.AppendChild(GetPaymentTypes(xmlDoc, xmlTools.CreateElement(xmlDoc, "PaymentTypes", "", null), DocumentHeader.ID));
            // Always written empty; no path is filled in here.
            headerNode.AppendChild(xmlTools.CreateElement(xmlDoc, "ArchivedDocumentHTTPPath", "", null));
            headerNode.AppendChild(xmlTools.CreateElement(xmlDoc, "ExternalDocumentsRelation", DocumentHeader.ExternalDocumentsRelation, null));
            headerNode.AppendChild(xmlTools.CreateElement(xmlDoc, "TADocCodeID", taInformation != null ? taInformation.TADocCodeID : "", null));
            if (DocumentHeader.TableNumber != null)
            {
                headerNode.AppendChild(xmlTools.CreateElement(xmlDoc, "TableNumber", DocumentHeader.TableNumber.ToString(), null));
            }
            if (DocumentHeader.TableSplitNumber != null)
            {
                headerNode.AppendChild(xmlTools.CreateElement(xmlDoc, "TableSplitNumber", DocumentHeader.TableSplitNumber.ToString(), null));
            }
            if (DocumentHeader.Pax != null)
            {
                headerNode.AppendChild(xmlTools.CreateElement(xmlDoc, "Pax", DocumentHeader.Pax.ToString(), null));
            }
            // For a nullable value, the null test and the HasValue test below give the same
            // answer, so both elements are written only when a field is selected.
            if (DocumentHeader.FieldToAddPercentage != null)
            {
                if (DocumentHeader.FieldToAddPercentage.HasValue == true)
                {
                    // Casting to the enum and calling ToString writes the member name; a stored
                    // number with no matching member is written as its digits.
                    headerNode.AppendChild(xmlTools.CreateElement(xmlDoc, "FieldToAddPercentage", ((eBudgetingAddPercentageToField)DocumentHeader.FieldToAddPercentage).ToString(), null));
                    headerNode.AppendChild(xmlTools.CreateElement(xmlDoc, "PercentageToAdd", DocumentHeader.PercentageToAdd.ToString(), null));
                }
            }

            if (!string.IsNullOrEmpty(DocumentHeader.ExternalIdentification))
            {
                headerNode.AppendChild(xmlTools.CreateElement(xmlDoc, "ExternalIdentification", DocumentHeader.ExternalIdentification, null));
            }

            // Deletion details appear only for deleted documents, and each of the three elements
            // is added independently, only when its own field is set.
            if (DocumentHeader.IsDeleted == true)
            {
                if (DocumentHeader.DeletedDate != null)
                {
                    headerNode.AppendChild(xmlTools.CreateElement(xmlDoc, "DeletedDate", xmlTools.ConvertDateTimeToXML(DocumentHeader.DeletedDate.Value), null));
                }
                if (DocumentHeader.DeletedByUserAccountID != null)
                {
                    // Single throws unless exactly one user account has this ID.
                    headerNode.AppendChild(xmlTools.CreateElement(xmlDoc, "DeletedByUserAccountLogin", CompanyDatabase.UserAccounts.Where(ua => ua.ID == DocumentHeader.DeletedByUserAccountID).Single().UserLogin, null));
                }
                if (DocumentHeader.RequestCancelReasonID != null)
                {
                    headerNode.AppendChild(xmlTools.CreateElement(xmlDoc, "CancelReasonDescription", CompanyDatabase.RequestCancelReasons.Where(rcr => rcr.ID == DocumentHeader.RequestCancelReasonID).Single().Description, null));
                }
            }
            // Always written; the conversion of the transaction type to its XML text is left to
            // the static BFDocumentType helper.
            headerNode.AppendChild(xmlTools.CreateElement(xmlDoc, "CurrentAccountTransactionType", Web.BusinessFunctions.BFDocumentType.ConvertCurrentAccountTransactionTypeToXML(DocumentHeader.CurrentAccountTransactionType), null));
            if (DocumentHeader.IdiomID != null)
            {
                // Single throws if the idiom ID matches no row or more than one.
                string Code = CompanyDatabase.Idioms.Where(i => i.ID == DocumentHeader.IdiomID).Single().Code;
                headerNode.AppendChild(xmlTools.CreateElement(xmlDoc, "IdiomCode", Code, null));
            }
            // Authorization status and description are exported only for request transactions;
            // other transaction types omit both elements.
            if (DocumentHeader.TransactionType == (byte)eTransactionType.Request)
            {
                headerNode.AppendChild(xmlTools.CreateElement(xmlDoc, "AuthorizationStatus", ((eDocumentAuthorizationStatus)DocumentHeader.AuthorizationStatus).ToString(), null));
                headerNode.AppendChild(xmlTools.CreateElement(xmlDoc, "AuthorizationDescription", DocumentHeader.AuthorizationDescription, null));
            }

            // Joins the header's custom values to their definitions and orders them by the
            // definition's SortOrder, so fields appear in the configured order.
            var query_customContent = (from dhcc in CompanyDatabase.DocumentHeaderCustomContents
                                       join cc in CompanyDatabase.CustomContents on dhcc.CustomContentID equals cc.ID
                                       where dhcc.DocumentHeaderID == DocumentHeader.ID
                                       orderby cc.SortOrder
                                       select new
                                       {
                                           Code = cc.Code,
                                           ValueType = cc.ValueType,
                                           ValueText = dhcc.ValueText,
                                           ValueDecimal = dhcc.ValueDecimal,
                                           ValueDate = dhcc.ValueDate,
                                           ValueBit = dhcc.ValueBit
                                       });
            // The query is deferred, so Any runs it once to decide whether to emit CustomContent
            // at all, and the foreach runs it again to read the rows.
            if (query_customContent.Any())
            {
                XmlElement customContentNode = xmlTools.CreateElement(xmlDoc, "CustomContent", "", null);
                foreach (var item in query_customContent)
                {
                    // Each value becomes a Field element whose Code attribute names the
                    // definition.
                    XmlElement node = xmlTools.CreateElement(xmlDoc, "Field", "", null);
                    node.SetAttribute("Code", item.Code);
                    // ValueType chooses which stored column is written. A null decimal, date or
                    // bit, or a type not handled below, leaves the Field element with no text.
                    switch ((eCustomContentValueType)item.ValueType)
                    {
                        case eCustomContentValueType.Text:
                            node.InnerText = item.ValueText;
                            break;
                        case eCustomContentValueType.Decimal:
                            if (item.ValueDecimal.HasValue == true)
                            {
                                node.InnerText = xmlTools.ConvertDecimalToXML(item.ValueDecimal.Value);
                            }
                            break;
                        case eCustomContentValueType.Date:
                            if (item.ValueDate.HasValue == true)
                            {
                                // Custom dates use ConvertDateToXML, unlike the header dates,
                                // which use ConvertDateTimeToXML.
                                node.InnerText = xmlTools.ConvertDateToXML(item.ValueDate.Value);
                            }
                            break;
                        case eCustomContentValueType.Boolean:
                            if (item.ValueBit.HasValue == true)
                            {
                                // Boolean custom values follow the same "1"/"0" convention as the
                                // header flags.
                                node.InnerText = (item.ValueBit.Value == true ? "1" : "0");
                            }
                            break;
                    }
                    customContentNode.AppendChild(node);
                }
                headerNode.AppendChild(customContentNode);
            }
            if (DocumentHeader.StateID.HasValue) {
                // Single throws unless exactly one state matches StateID; the designation, not a
                // code, is exported.
                State state = CompanyDatabase.States.Single(s => s.ID == DocumentHeader.StateID);
                headerNode.AppendChild(xmlTools.CreateElement(xmlDoc, "State", state.Designation, null));
            }

            // The header is complete at this point, and it is placed before Details under the
            // root.
            xmlNodeRoot.AppendChild(headerNode);


            // bfArticle formats the matrix attribute suffix used in detail article codes.
            BFArticle bfArticle = new BFArticle(CompanyDatabase, generalConfiguration);

            XmlElement detailsNode = xmlTools.CreateElement(xmlDoc, "Details", "", null);

            // One Detail element is written per line, in SortOrder, so the export keeps the
            // document's line order.
            foreach (DocumentDetail documentDetail in CompanyDatabase.DocumentDetails.Where(dd => dd.DocumentHeaderID == DocumentHeader.ID).OrderBy(dd => dd.SortOrder))
            {
                XmlElement node = xmlTools.CreateElement(xmlDoc, "Detail", "", null);

                // The exported article code is the base code plus a suffix that depends on the
                // line's article type; other article types use the base code unchanged.
                string articleCode = documentDetail.Article.ArticleCode;
                switch ((eArticleType)documentDetail.ArticleType)
                {
                    case eArticleType.Magazine:
                        if (documentDetail.ArticleIssueNumber != null)
                        {
                            // The issue number is left-padded with zeros to the article's
                            // IssueNumberOfDigits, so code "MAG", issue "7" and 3 digits give
                            // "MAG007". A longer issue number is not truncated.
                            articleCode += documentDetail.ArticleIssueNumber.IssueNumber.PadLeft(documentDetail.Article.IssueNumberOfDigits, '0');
                        }
                        break;
                    case eArticleType.Matrix:
                        if (documentDetail.ArticleMatrixID != null)
                        {
                            // Matrix lines append the formatted attribute codes of the line's
                            // matrix entry, so each combination exports a distinct code.
                            articleCode += bfArticle.GetFormattedAttributeCodesFromArticleMatrixID(documentDetail.ArticleMatrixID.Value);
                        }
                        break;
                }

                string articleDesignation = documentDetail.Article.Designation;
                // Descriptive lines export the line's own designation instead of the article
                // master's; the short designation still comes from the article.
                if (documentDetail.IsDescriptive == true)
                {
                    articleDesignation = documentDetail.Designation;
                }

                node.AppendChild(xmlTools.CreateElement(xmlDoc, "ArticleCode", articleCode, null));
                node.AppendChild(xmlTools.CreateElement(xmlDoc, "ArticleDesignation", articleDesignation, null));
                node.AppendChild(xmlTools.CreateElement(xmlDoc, "ArticleShortDesignation", documentDetail.Article.ShortDesignation, null));
                node.AppendChild(xmlTools.CreateElement(xmlDoc, "ArticleType", ((eArticleType)documentDetail.ArticleType).ToString(), null));
                // Batches, serial numbers and composition come from the detail's own child
                // collections, each rendered into a fresh container element by its helper.
                node.AppendChild(GetBatches(xmlDoc, xmlTools.CreateElement(xmlDoc, "Batches", "", null), documentDetail.DocumentDetailBatches));
                node.AppendChild(GetSerialNumbers(xmlDoc, xmlTools.CreateElement(xmlDoc, "SerialNumbers", "", null), documentDetail.DocumentDetailSerialNumbers));
                node.AppendChild(GetComposition(xmlDoc, xmlTools.CreateElement(xmlDoc, "Composition", "", null), documentDetail.DocumentDetailCompositions));
                node.AppendChild(xmlTools.CreateElement(xmlDoc, "Remarks", documentDetail.Remarks, null));
                // ExtraRemarks is always written empty.
                node.AppendChild(xmlTools.CreateElement(xmlDoc, "ExtraRemarks", "", false));
                node.AppendChild(xmlTools.CreateElement(xmlDoc, "UnitCode", documentDetail.Unit.UnitCode, null));
                node.AppendChild(xmlTools.CreateElement(xmlDoc, "UnitAbsoluteValue", xmlTools.ConvertDoubleToXML(documentDetail.UnitAbsoluteValue), null));
                // Taxes are looked up by detail ID rather than passed as a collection.
                node.AppendChild(GetTaxes(xmlDoc, xmlTools.CreateElement(xmlDoc, "Taxes", "", null), documentDetail.ID));
                node.AppendChild(xmlTools.CreateElement(xmlDoc, "UnitaryPriceWithoutTaxesBeforeDiscounts", xmlTools.ConvertDecimalToXML(documentDetail.UnitaryPriceWithoutTaxesBeforeDiscounts, false), null));
                node.AppendChild(xmlTools.CreateElement(xmlDoc, "UnitaryPriceWithTaxesBeforeDiscounts", xmlTools.ConvertDecimalToXML(documentDetail.UnitaryPriceWithTaxesBeforeDiscounts, false), null));
                node.AppendChild(xmlTools.CreateElement(xmlDoc, "DiscountPercentage1", xmlTools.ConvertDoubleToXML(documentDetail.DiscountPercentage1), null));
                node.AppendChild(xmlTools.CreateElement(xmlDoc, "DiscountPercentage2", xmlTools.ConvertDoubleToXML(documentDetail.DiscountPercentage2), null));
                node.AppendChild(xmlTools.CreateElement(xmlDoc, "UnitaryPriceWithoutTaxesAfterDiscounts", xmlTools.ConvertDecimalToXML(documentDetail.UnitaryPriceWithoutTaxesAfterDiscounts, false), null));
                node.AppendChild(xmlTools.CreateElement(xmlDoc, "UnitaryPriceWithTaxesAfterDiscounts", xmlTools.ConvertDecimalToXML(documentDetail.UnitaryPriceWithTaxesAfterDiscounts, false), null));
                node.AppendChild(xmlTools.CreateElement(xmlDoc, "Quantity", xmlTools.ConvertDoubleToXML(documentDetail.Quantity), null));
                node.AppendChild(xmlTools.CreateElement(xmlDoc, "QuantityX", xmlTools.ConvertDoubleToXML(documentDetail.QuantityX), null));
                node.AppendChild(xmlTools.CreateElement(xmlDoc, "QuantityY", xmlTools.ConvertDoubleToXML(documentDetail.QuantityY), null));
                node.AppendChild(xmlTools.CreateElement(xmlDoc, "QuantityZ", xmlTools.ConvertDoubleToXML(documentDetail.QuantityZ), null));
                node.AppendChild(xmlTools.CreateElement(xmlDoc, "TotalWithoutTaxes", xmlTools.ConvertDecimalToXML(documentDetail.TotalWithoutTaxes, false), null));
                node.AppendChild(xmlTools.CreateElement(xmlDoc, "TotalWithTaxes", xmlTools.ConvertDecimalToXML(documentDetail.TotalWithTaxes, false), null));
                node.AppendChild(xmlTools.CreateElement(xmlDoc, "IsTare", (documentDetail.IsTare == true ? "1" : "0"), null));
                // The exemption reason is written by designation and only when the line has one;
                // Single throws on a missing or duplicated ID.
                if (documentDetail.TaxExemptionReasonID != null)
                {
                    TaxExemptionReason taxExemptionReason = CompanyDatabase.TaxExemptionReasons.Single(ter => ter.ID == documentDetail.TaxExemptionReasonID);
                    node.AppendChild(xmlTools.CreateElement(xmlDoc, "TaxExemptionReason", taxExemptionReason.Designation, null));
                }
                if (documentDetail.EntityID != null)
                {
                    // A line-level entity is exported by code and is separate from the header's
                    // EntityCode.
                    Entity entity = bfEntity.GetEntityInfo(documentDetail.EntityID.Value);
                    node.AppendChild(xmlTools.CreateElement(xmlDoc, "EntityCode", xmlTools.ConvertIntegerToXML(entity.Code), null));
                }

                // Takes the source reference of this line's relations that point to a source
                // detail, and keeps one distinct reference; lines without such relations get null.
                string sourceDocumentReference = CompanyDatabase.DocumentDetailRelations
                    .Where(rdd => rdd.DocumentDetailID == documentDetail.ID && rdd.SourceDocumentDetailID != null)
                    .OrderBy(rdd => rdd.ID)
                    .Select(rdd => rdd.SourceDocumentReference)
                    .Distinct()
                    .FirstOrDefault();
                // The Reference element is added only when the extension HasContent accepts the
                // text, so a null reference is skipped.
                if (sourceDocumentReference.HasContent())
                {
                    node.AppendChild(xmlTools.CreateElement(xmlDoc, "Reference", sourceDocumentReference, false));
                }
                detailsNode.AppendChild(node);
            }

            // Details is appended even when the document has no lines, in which case it is empty.
            xmlNodeRoot.AppendChild(detailsNode);

            xmlDoc.AppendChild(xmlNodeRoot);

            // The serialized XML is validated against the document XSD found at
            // Global.Path.Disk.XSD.Document; passing is the only way to get AllOk.
            if (xmlTools.Validate(eXMLValidationContentType.XMLContent, xmlDoc.OuterXml, Global.Path.Disk.XSD.Document, false, null))
            {
                result = eExportDocumentToXMLDocumentResult.AllOk;
            }
            else
            {
                // Schema messages collected by xmlTools take precedence and are joined one per
                // line. The formatted last exception is used only when there are no such messages.
                if (xmlTools.listLastValidationErrors.Count > 0)
                {
                    ErrorMessage = string.Join(Environment.NewLine, xmlTools.listLastValidationErrors.ToArray());
                }
                else
                if (xmlTools.LastException != null)
                {
                    ErrorMessage = Global.GetFormatedException(xmlTools.LastException);
                }
                result = eExportDocumentToXMLDocumentResult.ValidationError;
            }

            return result;
        }
    }
}
