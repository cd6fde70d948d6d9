/*
 * Builds XML fragments that describe parts of a stored document for export: the taxes and fees of
 * a detail line, the payments of a header, batches, serial numbers and the components of a
 * composed line. Each method takes the owning XmlDocument and a container element, appends child
 * elements made through xmlTools, and returns the same container. A caller can therefore create
 * the container and append the filled result in one expression, as GetComposition does with the
 * composition overloads of GetBatches and GetSerialNumbers. Rows come either from CompanyDatabase
 * queries or from EntitySet collections passed in. Numeric values mostly pass through the xmlTools
 * conversion helpers.
 */
using System;
using System.Data.Linq;
using System.Linq;
using System.Web;
using System.Xml;
using System.Linq.Expressions;

namespace Web.BusinessFunctions
{
    public partial class BFImportExport
    {
        /// <summary>
        /// Fills the container with one Tax element per tax-fee row of the detail line. Only rows
        /// of type Tax or Fee are taken, and other types are left out. With no matching rows, the
        /// container comes back with no children.
        /// </summary>
        private XmlElement GetTaxes(XmlDocument xmlDocument, XmlElement xmlTaxes, int documentDetailID)
        {
            // The query runs only when the foreach enumerates it, so rows are read at that point.
            var iterator = from ddtf in CompanyDatabase.DocumentDetailTaxFees where ddtf.DocumentDetailID == documentDetailID
                                                                                      && (ddtf.Type == (int)eTaxFeeType.Tax || ddtf.Type == (int)eTaxFeeType.Fee) select ddtf;

            foreach (DorneTia.DocumentDetailTaxFee documentDetailTaxFee in iterator)
            {
                xmlTaxes.AppendChild(GetTax(xmlDocument, documentDetailTaxFee));
            }

            return xmlTaxes;
        }

        /// <summary>
        /// Builds one Tax element with its code, percentage and fixed amount, then optional
        /// designation and location elements. Any row whose ID equals this row's parent ID is added
        /// as a nested Tax element. Because GetTax calls itself for that row, a chain of parents
        /// becomes a chain of nested Tax elements, which ends when no row matches.
        /// </summary>
        private XmlElement GetTax(XmlDocument xmlDocument, DorneTia.DocumentDetailTaxFee documentDetailTaxFee)
        {
            XmlElement xmlTax = xmlTools.CreateElement(xmlDocument, "Tax");
            xmlTax.AppendChild(xmlTools.CreateElement(xmlDocument, "TaxFeeCode", documentDetailTaxFee.TaxFee.Code));
            xmlTax.AppendChild(xmlTools.CreateElement(xmlDocument, "TaxFeeRatePercentage", xmlTools.ConvertDoubleToXML(documentDetailTaxFee.Percentage)));
            xmlTax.AppendChild(xmlTools.CreateElement(xmlDocument, "TaxFeeRateFixedAmount", xmlTools.ConvertDecimalToXML(documentDetailTaxFee.FixedAmount)));

            // Rows with the ISE designation get no SAFTDesignationID element. Other rows get the
            // enum member name, not its number.
            if (documentDetailTaxFee.SAFTDesignationID != (int)eTaxFeeRateSAFTDesignation.ISE)
            {
                xmlTax.AppendChild(xmlTools.CreateElement(xmlDocument, "SAFTDesignationID", ((eTaxFeeRateSAFTDesignation)documentDetailTaxFee.SAFTDesignationID).ToString()));
            }

            // The cast to a nullable enum allows the switch to run on the stored location. A null
            // value, or a value matching none of the three cases, adds no SAFTLocation element.
            switch ((eSAFTLocation?)documentDetailTaxFee.SAFTLocation)
            {
                case eSAFTLocation.PTContinente:
                    xmlTax.AppendChild(xmlTools.CreateElement(xmlDocument, "SAFTLocation", "PT"));
                break;

                case eSAFTLocation.PTMadeira:
                    xmlTax.AppendChild(xmlTools.CreateElement(xmlDocument, "SAFTLocation", "PT-MA"));
                break;

                case eSAFTLocation.PTAcores:
                    xmlTax.AppendChild(xmlTools.CreateElement(xmlDocument, "SAFTLocation", "PT-AC"));
                break;
            }

            // Looks up the parent row by ID. Its result becomes the child elements nested in this
            // Tax element, not siblings of it.
            var iterator = from ddtf in CompanyDatabase.DocumentDetailTaxFees where ddtf.ID == documentDetailTaxFee.ParentDocumentDetailTaxFeeID
                                                                                      select ddtf;

            foreach (DorneTia.DocumentDetailTaxFee parentDocumentDetailTaxFee in iterator)
            {
                xmlTax.AppendChild(GetTax(xmlDocument, parentDocumentDetailTaxFee));
            }

            return xmlTax;
        }

        /// <summary>
        /// Writes one PaymentType element per payment of the document header. The payments are
        /// inner-joined to their payment type, so a payment whose type ID has no match in
        /// PaymentTypes is dropped. The rest are ordered by SortOrder.
        /// </summary>
        private XmlElement GetPaymentTypes(XmlDocument xmlDocument, XmlElement xmlPaymentTypes, int documentHeaderID)
        {
            var paymentValues = 
                CompanyDatabase.DocumentHeaderPayments
               .Join(CompanyDatabase.PaymentTypes, 
                                    dhp => dhp.PaymentTypeID, 
                                    pt => pt.ID, 
                                    (dhp, pt) => new { dhp, pt })
               .Where(h => h.dhp.DocumentHeaderID == documentHeaderID)
               .OrderBy(h => h.dhp.SortOrder)
               .Select(h => new { h.dhp, h.pt });


            // Number is the 1-based position after sorting, not the stored SortOrder. For example,
            // payments with SortOrder 5, 2 and 9 are written in the order 2, 5, 9 with Numbers 1,
            // 2 and 3. The payment with SortOrder 5 therefore gets Number 2.
            int number = 1;

            foreach (var paymentValue in paymentValues)
            {
                XmlElement xmlPaymentType = xmlTools.CreateElement(xmlDocument, "PaymentType");
                xmlPaymentType.AppendChild(xmlTools.CreateElement(xmlDocument, "Number", number.ToString()));
                // ID and Designation come from the joined payment type. The two amounts come from
                // the header payment row.
                xmlPaymentType.AppendChild(xmlTools.CreateElement(xmlDocument, "ID", paymentValue.pt.ID.ToString()));
                xmlPaymentType.AppendChild(xmlTools.CreateElement(xmlDocument, "Designation", paymentValue.pt.Designation));
                xmlPaymentType.AppendChild(xmlTools.CreateElement(xmlDocument, "PaymentValue", xmlTools.ConvertDecimalToXML(paymentValue.dhp.PaymentValue)));
                xmlPaymentType.AppendChild(xmlTools.CreateElement(xmlDocument, "ExchangeValueInLocalCurrency", xmlTools.ConvertDecimalToXML(paymentValue.dhp.ExchangeValueInLocalCurrency)));
                xmlPaymentTypes.AppendChild(xmlPaymentType);
                number++;
            }

            return xmlPaymentTypes;
        }

        /// <summary>
        /// Batches of a plain detail line: one Batch element per entry, with the designation read
        /// through its ArticleBatch. Quantity is written with ToString rather than an xmlTools
        /// converter.
        /// </summary>
        private XmlElement GetBatches(XmlDocument xmlDocument, XmlElement xmlBatches, EntitySet<DorneTia.DocumentDetailBatch> documentDetailBatches)
        {
            foreach (DorneTia.DocumentDetailBatch documentDetailBatch in documentDetailBatches)
            {
                XmlElement xmlBatch = xmlTools.CreateElement(xmlDocument, "Batch");
                xmlBatch.AppendChild(xmlTools.CreateElement(xmlDocument, "Designation", documentDetailBatch.ArticleBatch.Designation));
                xmlBatch.AppendChild(xmlTools.CreateElement(xmlDocument, "Quantity", documentDetailBatch.Quantity.ToString()));
                xmlBatches.AppendChild(xmlBatch);
            }

            return xmlBatches;
        }

        /// <summary>
        /// Same shape as the detail-line overload, but for the batches of a composition component.
        /// GetComposition calls it.
        /// </summary>
        private XmlElement GetBatches(XmlDocument xmlDocument, XmlElement xmlBatches, EntitySet<DorneTia.DocumentDetailCompositionBatch> documentDetailCompositionBatches)
        {
            foreach (DorneTia.DocumentDetailCompositionBatch documentDetailCompositionBatch in documentDetailCompositionBatches)
            {
                XmlElement xmlBatch = xmlTools.CreateElement(xmlDocument, "Batch");
                xmlBatch.AppendChild(xmlTools.CreateElement(xmlDocument, "Designation", documentDetailCompositionBatch.ArticleBatch.Designation));
                xmlBatch.AppendChild(xmlTools.CreateElement(xmlDocument, "Quantity", documentDetailCompositionBatch.Quantity.ToString()));
                xmlBatches.AppendChild(xmlBatch);
            }

            return xmlBatches;
        }

        /// <summary>
        /// Serial numbers are written as a flat list of SerialNumber elements with no other fields.
        /// </summary>
        private XmlElement GetSerialNumbers(XmlDocument xmlDocument, XmlElement xmlSerialNumbers, EntitySet<DorneTia.DocumentDetailSerialNumber> documentDetailSerialNumbers)
        {
            foreach (DorneTia.DocumentDetailSerialNumber documentDetailSerialNumber in documentDetailSerialNumbers)
            {
                xmlSerialNumbers.AppendChild(xmlTools.CreateElement(xmlDocument, "SerialNumber", documentDetailSerialNumber.SerialNumber));
            }

            return xmlSerialNumbers;
        }

        /// <summary>
        /// Composition-component counterpart of the serial-number overload above. GetComposition
        /// calls it for each component.
        /// </summary>
        private XmlElement GetSerialNumbers(XmlDocument xmlDocument, XmlElement xmlSerialNumbers, EntitySet<DorneTia.DocumentDetailCompositionSerialNumber> documentDetailCompositionSerialNumbers)
        {
            foreach (DorneTia.DocumentDetailCompositionSerialNumber documentDetailCompositionSerialNumber in documentDetailCompositionSerialNumbers)
            {
                xmlSerialNumbers.AppendChild(xmlTools.CreateElement(xmlDocument, "SerialNumber", documentDetailCompositionSerialNumber.SerialNumber));
            }

            return xmlSerialNumbers;
        }

        /// <summary>
        /// Writes one Component element per composition entry. For each entry, the article, unit
        /// and source warehouse are read by ID, which means three extra database queries per
        /// component.
        /// </summary>
        private XmlElement GetComposition(XmlDocument xmlDocument, XmlElement xmlComposition, EntitySet<DorneTia.DocumentDetailComposition> documentDetailCompositions)
        {
            foreach (DorneTia.DocumentDetailComposition documentDetailComposition in documentDetailCompositions)
            {
                XmlElement xmlComponent = xmlTools.CreateElement(xmlDocument, "Component");
                
                // First throws InvalidOperationException when no row matches. A component pointing
                // at a missing article, unit or warehouse therefore stops the whole export instead
                // of skipping that component.
                DorneTia.Article article = CompanyDatabase.Articles.Where(a => a.ID == documentDetailComposition.ArticleComponentID).First();

                DorneTia.Unit unit = CompanyDatabase.Units.Where(u => u.ID == documentDetailComposition.UnitID).First();

                DorneTia.Warehouse warehouse = CompanyDatabase.Warehouses.Where(w => w.ID == documentDetailComposition.SourceWarehouseID).First();

            	xmlComponent.AppendChild(xmlTools.CreateElement(xmlDocument, "ArticleCode", article.ArticleCode));
                xmlComponent.AppendChild(xmlTools.CreateElement(xmlDocument, "ArticleDesignation", article.Designation));
                xmlComponent.AppendChild(xmlTools.CreateElement(xmlDocument, "UnitCode", unit.UnitCode));
            	xmlComponent.AppendChild(xmlTools.CreateElement(xmlDocument, "UnitAbsoluteValue", xmlTools.ConvertDoubleToXML(documentDetailComposition.UnitAbsoluteValue)));
                xmlComponent.AppendChild(xmlTools.CreateElement(xmlDocument, "Quantity", xmlTools.ConvertDoubleToXML(documentDetailComposition.Quantity)));
                xmlComponent.AppendChild(xmlTools.CreateElement(xmlDocument, "QuantityX", xmlTools.ConvertDoubleToXML(documentDetailComposition.QuantityX)));
                xmlComponent.AppendChild(xmlTools.CreateElement(xmlDocument, "QuantityY", xmlTools.ConvertDoubleToXML(documentDetailComposition.QuantityY)));
                xmlComponent.AppendChild(xmlTools.CreateElement(xmlDocument, "QuantityZ", xmlTools.ConvertDoubleToXML(documentDetailComposition.QuantityZ)));
                xmlComponent.AppendChild(xmlTools.CreateElement(xmlDocument, "UnitaryPriceWithoutTaxes", xmlTools.ConvertDecimalToXML(documentDetailComposition.UnitaryPriceWithoutTaxes)));
                xmlComponent.AppendChild(xmlTools.CreateElement(xmlDocument, "TotalWithoutTaxes", xmlTools.ConvertDecimalToXML(documentDetailComposition.TotalWithoutTaxes)));
                xmlComponent.AppendChild(xmlTools.CreateElement(xmlDocument, "WarehouseCode", warehouse.WarehouseCode.ToString()));
                // The boolean Print flag is written as "1" or "0", not as true or false.
                xmlComponent.AppendChild(xmlTools.CreateElement(xmlDocument, "Print", documentDetailComposition.Print ? "1" : "0"));
                xmlComponent.AppendChild(xmlTools.CreateElement(xmlDocument, "SortOrder", documentDetailComposition.SortOrder.ToString()));

                // The null check only skips the element when the set itself is null. An empty set
                // still produces an empty Batches element, and the same holds for SerialNumbers
                // below.
                if (documentDetailComposition.DocumentDetailCompositionBatches != null)
                {
                    xmlComponent.AppendChild(GetBatches(xmlDocument, xmlTools.CreateElement(xmlDocument, "Batches"), documentDetailComposition.DocumentDetailCompositionBatches));
                }  

                if (documentDetailComposition.DocumentDetailCompositionSerialNumbers != null)
                {
                    xmlComponent.AppendChild(GetSerialNumbers(xmlDocument, xmlTools.CreateElement(xmlDocument, "SerialNumbers"), documentDetailComposition.DocumentDetailCompositionSerialNumbers));
                }

                // The component is attached after all its children are added, so the container
                // holds only finished components.
                xmlComposition.AppendChild(xmlComponent);
            }

            return xmlComposition;
        }
    }
}
