/*
 * Turns XML nodes from an imported document into detail taxes and composition components, and
 * saves an exported document to a file. Tax import resolves a tax by code, picks a rate range,
 * fills one detail tax and recurses into nested "Tax" nodes for taxes on that tax. Composition
 * import walks "Composition/Component" nodes and resolves the article, unit, warehouse, batches
 * and serial numbers of each. It recurses into each component's own components and stops at the
 * first invalid one. The export overload writes the XmlDocument built by the other overload only
 * when that one reports success.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI.WebControls;
using System.Xml;
using System.Xml.Schema;
using Web.MTransactions;
using DorneTia;
using Unit = DorneTia.Unit;
using System.Runtime.ConstrainedExecution;
using System.Data.SqlClient;
using Newtonsoft.Json.Linq;
using static System.Collections.Specialized.BitVector32;


namespace Web.BusinessFunctions
{
    public partial class BFImportExport
    {
        /// <summary>
        /// Returns false, adding nothing, when the tax code is unknown, or when the XML gives no
        /// SAFT designation and no rate range matches. Otherwise it appends exactly one tax to
        /// Taxes and returns true.
        /// </summary>
        private bool AddTax(DocumentHeader documentHeader, ref List<cEditingDocumentDetailTax> Taxes, XmlNode nodeTax, Currency ImportDocumentCurrency, Currency DocumentCurrency)
        {
            XMLTools m_XMLTools = new XMLTools();
            BFCalculation BF_Calculation = new BFCalculation(CompanyDatabase, generalConfiguration);
            BFTax BF_Tax = new BFTax(CompanyDatabase, generalConfiguration);

            TaxFee Tax = BF_Tax.GetTaxFeeFromCode(m_XMLTools.GetString(nodeTax, "TaxFeeCode"));
            if (Tax == null)
                return false;

            // GetDecimal yields a nullable decimal, so the .Value on the next line throws
            // InvalidOperationException when TaxFeeRateFixedAmount is absent.
            float Percentage = (float)m_XMLTools.GetDouble(nodeTax, "TaxFeeRatePercentage");
            // The stored fixed amount is converted into the document currency with article
            // rounding. Customer documents use the sale rate and all other entity types use the
            // purchase rate.
            decimal FixedAmount = BF_Calculation.ConvertCurrency(ImportDocumentCurrency, m_XMLTools.GetDecimal(nodeTax, "TaxFeeRateFixedAmount").Value, DocumentCurrency, eCurrencyRoundType.Article, (documentHeader.EntityType == (byte)eEntityType.Customer ? eCurrencyPriceType.Sale : eCurrencyPriceType.Purchase));

            eTaxFeeRateSAFTDesignation SAFTDesignation = eTaxFeeRateSAFTDesignation.NotDefined;
            eTaxFeeRateCalculationType CalculationType = eTaxFeeRateCalculationType.Fixed;
            String Designation = "";
            String UnitDesignation = "";
            eTaxFeeRateEDICodeType? eTaxFeeRateType = null;

            string strSAFTDesignation = m_XMLTools.GetString(nodeTax, "SAFTDesignationID");
            // TryParse accepts enum names or numeric text. On failure it sets the variable to the
            // enum's zero value, which replaces the NotDefined start value.
            if (!string.IsNullOrEmpty(strSAFTDesignation))
                Enum.TryParse(strSAFTDesignation, out SAFTDesignation);

            // The range lookup uses the same XML amount but converted to the local currency.
            // Ranges are therefore matched in local-currency terms while the tax stores the
            // document-currency amount.
            TaxFeeRate TaxFeeRateRange = BF_Tax.GetTaxFeeRateFromValue(Tax, BF_Calculation.ConvertCurrency(ImportDocumentCurrency, m_XMLTools.GetDecimal(nodeTax, "TaxFeeRateFixedAmount").Value, localCurrency, eCurrencyRoundType.Article, (documentHeader.EntityType == (byte)eEntityType.Customer ? eCurrencyPriceType.Sale : eCurrencyPriceType.Purchase)), Percentage);
            // A matching range is only mandatory when the XML supplied no designation; in that
            // case the range supplies it.
            if (SAFTDesignation == eTaxFeeRateSAFTDesignation.NotDefined)
            {
                if (TaxFeeRateRange == null)
                    return false;

                SAFTDesignation = (eTaxFeeRateSAFTDesignation)TaxFeeRateRange.SAFTDesignationID;
            }

            // Without a range the tax keeps the Fixed calculation type, empty designations and a
            // null EDI code type.
            if (TaxFeeRateRange != null)
            {
                eTaxFeeRateType = (eTaxFeeRateEDICodeType?)TaxFeeRateRange.EDICodeType; 
                CalculationType = (eTaxFeeRateCalculationType)TaxFeeRateRange.CalculationType;
                Designation = TaxFeeRateRange.Designation;
                UnitDesignation = TaxFeeRateRange.UnitDesignation;
            }

            eSAFTLocation SAFTLocation = eSAFTLocation.NotDefined;
            // Only these three codes are mapped; any other value, or a missing element, leaves the
            // location NotDefined.
            switch (m_XMLTools.GetString(nodeTax, "SAFTLocation"))
            {
                case "PT":
                    SAFTLocation = eSAFTLocation.PTContinente;
                    break;

                case "PT-MA":
                    SAFTLocation = eSAFTLocation.PTMadeira;
                    break;

                case "PT-AC":
                    SAFTLocation = eSAFTLocation.PTAcores;
                    break;
            }

            cEditingDocumentDetailTax normalTax = new cEditingDocumentDetailTax();
            {
                normalTax.TaxFeeID = Tax.ID;
                normalTax.Type = (eTaxFeeType)Tax.Type;
                normalTax.TaxablePercentageOfPrice = Tax.TaxablePercentageOfPrice;
                normalTax.ApplyOrder = Tax.ApplyOrder;
                normalTax.IncludePreviousTaxesFees = Tax.IncludePreviousTaxesFees;
                normalTax.Percentage = Percentage;
                normalTax.FixedAmount = FixedAmount;
                normalTax.SAFTDesignationID = (byte)SAFTDesignation;
                normalTax.SAFTLocation = (byte)SAFTLocation;
                normalTax.CalculationType = CalculationType;
                normalTax.Designation = Designation;
                normalTax.UnitDesignation = UnitDesignation;
                normalTax.TaxFeeRateEDICodeType = eTaxFeeRateType;

                // Nested taxes go into this tax's own TaxesOnTax list with the same currencies, so
                // they are filled before the parent is added. The recursive call's result is not
                // checked, so a nested tax that fails to resolve is simply left out.
                foreach (XmlNode nodeTaxOnTax in nodeTax.SelectNodes("Tax"))
                    AddTax(documentHeader, ref normalTax.TaxesOnTax, nodeTaxOnTax, ImportDocumentCurrency, DocumentCurrency);

                Taxes.Add(normalTax);
            }

            return true;
        }

        /// <summary>
        /// ArticleID is the parent article recorded on every component. ParentTotalQuantity is the
        /// parent's quantity in absolute units. The method returns true when there are no
        /// components. It returns false at the first bad component, but components appended before
        /// that point stay in the list.
        /// </summary>
        private bool LoadDetailComposition(DocumentHeader documentHeader, ref List<cEditingDocumentDetailComponent> DocumentDetailCompositions, double ParentTotalQuantity, int ArticleID, XmlNode nodeSourceDocumentDetailCompositions)
        {
            XMLTools m_XMLTools = new XMLTools();
            bool isValid = true;

            BFArticle BF_Article = new BFArticle(CompanyDatabase, generalConfiguration);
            BFWarehouse BF_Warehouse = new BFWarehouse(CompanyDatabase);
            BFUnit BF_Unit = new BFUnit(CompanyDatabase);
            BFDocument BF_document = new BFDocument(CompanyDatabase, generalConfiguration);
            List<int> componentSortOrder = new List<int>();
            foreach (XmlNode nodeSourceDocumentDetailComposition in nodeSourceDocumentDetailCompositions.SelectNodes("Composition/Component"))
            {
                    // An unknown article or unit code ends the loop and marks the whole
                    // composition invalid.
                    Article Article = BF_Article.GetArticleFromCode(m_XMLTools.GetString(nodeSourceDocumentDetailComposition, "ArticleCode"));
                    if (Article == null)
                    {
                        isValid = false;
                        break;
                    }

                    Unit Unit = BF_Unit.GetUnitFromCode(m_XMLTools.GetString(nodeSourceDocumentDetailComposition, "UnitCode"));
                    if (Unit == null)
                    {
                        isValid = false;
                        break;
                    }
                
                    // The warehouse is optional: if the code is absent or not found, the component
                    // falls back to the header's source warehouse.
                    int? warehouseCode = m_XMLTools.GetInt(nodeSourceDocumentDetailComposition, "WarehouseCode");
                    Warehouse Warehouse = warehouseCode.HasValue ? BF_Warehouse.GetWarehouseFromCode(warehouseCode.Value) : null;
                
                    // Missing values default to quantities of 1, a price and total of 0, a printed
                    // line and the unit's own absolute value.
                    var normalComptenent = new cEditingDocumentDetailComponent
                    {
                        
                        ArticleID= ArticleID,
                        FamilyID=Article.FamilyID,
                        SubFamilyID=Article.SubFamilyID,
                        SubSubFamilyID= Article.SubSubFamilyID,
                        ArticleComponentID = Article.ID,
                        Designation = m_XMLTools.GetString(nodeSourceDocumentDetailComposition, "ArticleDesignation"),
                        SortOrder = m_XMLTools.GetInt(nodeSourceDocumentDetailComposition, "SortOrder").GetValueOrDefault(),
                        UnitID = Unit.ID,
                        UnitAbsoluteValue = m_XMLTools.GetDouble(nodeSourceDocumentDetailComposition, "UnitAbsoluteValue") ?? Unit.AbsoluteValue,
                        Quantity = m_XMLTools.GetDouble(nodeSourceDocumentDetailComposition, "Quantity") ?? 1,
                        QuantityX = m_XMLTools.GetDouble(nodeSourceDocumentDetailComposition, "QuantityX") ?? 1,
                        QuantityY = m_XMLTools.GetDouble(nodeSourceDocumentDetailComposition, "QuantityY") ?? 1,
                        QuantityZ = m_XMLTools.GetDouble(nodeSourceDocumentDetailComposition, "QuantityZ") ?? 1,
                        ParentTotalQuantity = ParentTotalQuantity,
                        UnitaryPriceWithoutTaxes = m_XMLTools.GetDecimal(nodeSourceDocumentDetailComposition, "UnitaryPriceWithoutTaxes").GetValueOrDefault(),
                        TotalWithoutTaxes = m_XMLTools.GetDecimal(nodeSourceDocumentDetailComposition, "TotalWithoutTaxes").GetValueOrDefault(),
                        SourceWarehouseID = Warehouse?.ID ?? documentHeader.SourceWarehouseID,
                        Print = m_XMLTools.GetBoolean(nodeSourceDocumentDetailComposition, "Print") ?? true
                    };

                    // Prices are recalculated from configuration only when the
                    // UnitaryPriceWithoutTaxes element is absent. An explicit 0 in the XML is kept
                    // as it is.
                    if (m_XMLTools.GetDecimal(nodeSourceDocumentDetailComposition, "UnitaryPriceWithoutTaxes") == null)
                        BF_document.SetDocumentDetailComponentValues(normalComptenent, documentHeader.DocumentCurrencyID, (ePriceTypeOnComposition)generalConfiguration.CompositionSalePriceType);

                    bool isValidComponentBatch = true;
                XmlNodeList xmlBatches = nodeSourceDocumentDetailComposition.SelectNodes("Batches/Batch");
                if (xmlBatches != null)
                {
                    foreach (XmlNode nodeSourceBatch in xmlBatches)
                    {
                        // The batch is looked up by designation within this component's article
                        // and must belong to that article. Any batch that fails this rejects the
                        // whole composition.
                        ArticleBatch storeArticle = BF_Article.GetArticleBatchFromDesignation(Article.ID, m_XMLTools.GetString(nodeSourceBatch, "Designation"));
                        if (storeArticle != null && storeArticle.ArticleID == normalComptenent.ArticleComponentID)
                        {
                            normalComptenent.DocumentDetailCompositionBatches.Add(new cEditingDocumentDetailComponentBatch()
                            {
                                ArticleBatchID = storeArticle.ID,
                                Quantity = m_XMLTools.GetDouble(nodeSourceBatch, "Quantity").GetValueOrDefault(),
                            });
                        }
                        else
                        {
                            isValidComponentBatch = false;
                            break;
                        }
                    }
                }

                if (!isValidComponentBatch)
                {
                    isValid = false;
                    break;
                }

                // All serial numbers are attached first. They are then checked, upper-cased,
                // against this document only if the article has stock control.
                XmlNodeList xmlSerielNumbers = nodeSourceDocumentDetailComposition.SelectNodes("SerialNumbers/SerialNumber");
                if (xmlSerielNumbers != null)
                    {
                        foreach (XmlNode nodeSerialNumber in xmlSerielNumbers)
                        normalComptenent.DocumentDetailCompositionSerialNumbers.Add(new DocumentDetailCompositionSerialNumber() { SerialNumber = nodeSerialNumber.InnerText });

                        if (Article.ShouldDoStockControl != 0 && BF_document.GetInvalidSerialNumbersForDocument(documentHeader.ID, Article.ID, normalComptenent.DocumentDetailCompositionSerialNumbers.Select(s => s.SerialNumber.ToUpper()).ToArray()).Any())
                        {
                            // Records why the line was not imported before the composition is
                            // rejected.
                            ImportDocumentDetailsSettings.ReasonsNotProcessed.Add(eNotImportedReason.ArticleWithSameSerialNumberInDocument, null);
                            isValid = false;
                            break;
                        }
                    }

                // Sub-components are read from this component's own node. Their parent total is
                // this component's quantity times its unit absolute value, e.g. 3 × 0.5 = 1.5. The
                // component's article becomes their ArticleID.
                if (!LoadDetailComposition(documentHeader, ref normalComptenent.DocumentDetailCompositionComponents, normalComptenent.Quantity * normalComptenent.UnitAbsoluteValue, normalComptenent.ArticleComponentID, nodeSourceDocumentDetailComposition))
                        {
                            isValid = false;
                            break;
                        }
                // Sort orders must be unique among siblings. Because a missing SortOrder becomes
                // 0, two components without one collide and the second rejects the composition.
                // The check runs after the recursion, so nested work is already done.
                if (componentSortOrder.IndexOf(normalComptenent.SortOrder) >= 0)
                {
                    isValid = false;
                    break;
                }
                else
                {
                    componentSortOrder.Add(normalComptenent.SortOrder);
                    DocumentDetailCompositions.Add(normalComptenent);
                }
            }

            return isValid;

        }
        /// <summary>
        /// Any result other than AllOk leaves the file unwritten and returns the inner overload's
        /// result and ErrorMessage unchanged.
        /// </summary>
        public eExportDocumentToXMLDocumentResult ExportDocumentToXML(CertificationTools.eCertificationCountry companyCertificationCountry, string ApplicationName, string ApplicationVersion, DocumentHeader DocumentHeader, string ExportFileName, out string ErrorMessage)
        {
            eExportDocumentToXMLDocumentResult exportDocumentToXMLDocumentResult = ExportDocumentToXML(companyCertificationCountry, ApplicationName, ApplicationVersion, DocumentHeader, out XmlDocument XMLDoc, out ErrorMessage);

            if (exportDocumentToXMLDocumentResult == eExportDocumentToXMLDocumentResult.AllOk)
                XMLDoc.Save(ExportFileName);

            return exportDocumentToXMLDocumentResult;
        }
    }
}
