/*
 * Builds the XML bodies of several web service responses by hand, with StringBuilder, for
 * articles, document printing and deletion, document headers and details, terminal totals,
 * payments, PDF signing and entity addresses. Each result class derived from cBaseResult overrides
 * GetXML, renders its inner fragment and passes a root element name with that fragment to the base
 * GetXML(string, string) overload. The fragments come from nested data classes, each rendering its
 * own element and then calling GetXML on its children in list order. The caller fills the public
 * fields before calling GetXML, and each call creates its own builder and, where needed, its own
 * XMLTools instance, so calls share no state beyond the object's fields. Numbers and dates go
 * through XMLTools conversions, while only some strings are encoded, and empty collections are
 * either left out or written as empty elements, depending on the class.
 */
namespace Web.WebServices
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using System.Web;
    using DorneTia;

    public partial class Generic : System.Web.Services.WebService
    {
        private partial class cArticleTax
        {
            /// <summary>
            /// Code is written into the TaxFee element as it stands, without encoding.
            /// </summary>
            public string Code = "";

            public cArticleTax()
            {
            }

            /// <summary>
            /// Renders one TaxFee element at the depth it takes inside a fee list (16 spaces). Type
            /// decides which rate follows Code: Percentage is written through ConvertFloatToXML,
            /// FixedAmount through ConvertDecimalToXML, and any other Type value leaves only Code
            /// inside TaxFee. The two checks are separate ifs, but Type holds one value during the
            /// call, so at most one rate element appears.
            /// </summary>
            public string GetXML()
            {
                XMLTools xmlTools = new XMLTools();
                StringBuilder stringBuilder = new StringBuilder();
                stringBuilder.Append("                <TaxFee>\n");
                stringBuilder.AppendFormat("                    <Code>{0}</Code>\n", Code);
                if (Type == eTaxFeeType.Percentage)
                {
                    stringBuilder.AppendFormat("                    <Percentage>{0}</Percentage>\n", xmlTools.ConvertFloatToXML(Percentage));
                }
                if (Type == eTaxFeeType.FixedAmount)
                {
                    stringBuilder.AppendFormat("                    <FixedAmount>{0}</FixedAmount>\n", xmlTools.ConvertDecimalToXML(FixedAmount));
                }
                stringBuilder.Append("                </TaxFee>\n");
                return stringBuilder.ToString();
            }
        }

        private class cArticleDimensionAttribute
        {
            public string Code = "";
            public string Designation = "";

            public cArticleDimensionAttribute()
            {
            }

            /// <summary>
            /// Renders one Attribute element at 24 spaces, the depth it takes inside Dimension and
            /// Attributes, with Code and Designation inserted as they stand.
            /// </summary>
            public string GetXML()
            {
                StringBuilder stringBuilder = new StringBuilder();
                stringBuilder.Append("                        <Attribute>\n");
                stringBuilder.AppendFormat("                            <Code>{0}</Code>\n", Code);
                stringBuilder.AppendFormat("                            <Designation>{0}</Designation>\n", Designation);
                stringBuilder.Append("                        </Attribute>\n");
                return stringBuilder.ToString();
            }
        }

        private class cArticleDimension
        {
            /// <summary>
            /// Unlike the string codes of taxes and attributes, this Code is an int and is written
            /// with default int formatting.
            /// </summary>
            public int Code;
            public string Designation = "";
            /// <summary>
            /// Starts as an empty list, so GetXML can call Any on it without a null check.
            /// </summary>
            public List<cArticleDimensionAttribute> ListAttributes = new List<cArticleDimensionAttribute>();

            public cArticleDimension()
            {
            }

            /// <summary>
            /// Renders one Dimension element with Code and Designation. The Attributes wrapper
            /// appears only when ListAttributes has at least one entry, so a dimension with no
            /// attributes yields just its two fields. Attributes are written in list order.
            /// </summary>
            public string GetXML()
            {
                StringBuilder stringBuilder = new StringBuilder();
                stringBuilder.Append("                <Dimension>\n");
                stringBuilder.AppendFormat("                    <Code>{0}</Code>\n", Code);
                stringBuilder.AppendFormat("                    <Designation>{0}</Designation>\n", Designation);
                if (ListAttributes.Any())
                {
                    stringBuilder.Append("                    <Attributes>\n");
                    foreach (cArticleDimensionAttribute attribute in ListAttributes)
                    {
                        stringBuilder.Append(attribute.GetXML());
                    }
                    stringBuilder.Append("                    </Attributes>\n");
                }
                stringBuilder.Append("                </Dimension>\n");
                return stringBuilder.ToString();
            }
        }

        /// <summary>
        /// Holds one article and its child lists as the caller fills them. GetXML reads everything
        /// at call time, so all lists and references must be set before it runs, and Article may be
        /// null.
        /// </summary>
        private class cArticle
        {
            public bool Exists;
            public DorneTia.Article Article;
            public DorneTia.ArticleMatrix ArticleMatrix;
            public DorneTia.ArticleIssueNumber ArticleIssueNumber;
            public DorneTia.Unit SellUnit;
            /// <summary>
            /// Caps how many family sublevels GetXML writes. A value of 0 writes none, 1 allows
            /// SubFamilyCode, 2 adds SubSubFamilyCode, and 3 or more adds SubSubSubFamilyCode. Each
            /// level also needs its own object on Article to be non-null.
            /// </summary>
            public byte MaximumSubFamilyLevel;
            /// <summary>
            /// Code is used as the ArticleCode when Article is null.
            /// </summary>
            public string Code = "";
            /// <summary>
            /// Inserted into the Attributes element as it stands, so it must already be valid XML
            /// text.
            /// </summary>
            public string ArticleMatrixAttributes = "";
            public List<cArticlePrice> ListArticlePrice = new List<cArticlePrice>();
            public List<cArticleStock> ListArticleStock = new List<cArticleStock>();
            public List<cArticleDimension> ListArticleMatrix = new List<cArticleDimension>();
            public List<cArticleTax> ListPurchaseTaxFees = new List<cArticleTax>();
            public List<cArticleTax> ListSaleTaxFees = new List<cArticleTax>();
            /// <summary>
            /// Written without escaping when it is not empty.
            /// </summary>
            public string ImageHTTPPath = "";

            public cArticle()
            {
            }

            /// <summary>
            /// Renders one Article element. Optional elements are left out instead of being written
            /// empty. Child sections follow a fixed order, Matrix, Prices, Stocks, PurchaseTaxFees
            /// and SaleTaxFees, and each appears only when its list has entries. visibleSalePrices
            /// and hasFB are not read here. They pass unchanged to every cArticlePrice.GetXML.
            /// </summary>
            public string GetXML(byte visibleSalePrices, bool hasFB)
            {
                StringBuilder stringBuilder = new StringBuilder();
                XMLTools xmlTools = new XMLTools();
                stringBuilder.Append("        <Article>\n");
                // With Article null, the Code field supplies the code, Designation becomes empty
                // and FamilyCode becomes 0, so the element still carries a code. Both sources of
                // the code are HtmlEncoded.
                stringBuilder.AppendFormat("            <ArticleCode>{0}</ArticleCode>\n", Article != null ? HttpUtility.HtmlEncode(Article.ArticleCode) : HttpUtility.HtmlEncode(Code));
                stringBuilder.AppendFormat("            <Designation>{0}</Designation>\n", Article != null ? HttpUtility.HtmlEncode(Article.Designation) : "");
                // When Article is set, Article.Family is read without a check, so a non-null
                // Article needs a non-null Family here.
                stringBuilder.AppendFormat("            <FamilyCode>{0}</FamilyCode>\n", Article != null ? Article.Family.FamilyCode : 0);
                // Example: with MaximumSubFamilyLevel 2 and all three sublevels set, SubFamilyCode
                // and SubSubFamilyCode are written and SubSubSubFamilyCode is skipped. With level
                // 3 and SubSubFamily null, only that middle code is skipped, because the three
                // checks are independent.
                if (Article != null && Article.SubFamily != null && MaximumSubFamilyLevel >= 1)
                {
                    stringBuilder.AppendFormat("            <SubFamilyCode>{0}</SubFamilyCode>\n", Article.SubFamily.Code);
                }
                if (Article != null && Article.SubSubFamily != null && MaximumSubFamilyLevel >= 2)
                {
                    stringBuilder.AppendFormat("            <SubSubFamilyCode>{0}</SubSubFamilyCode>\n", Article.SubSubFamily.Code);
                }
                if (Article != null && Article.SubSubSubFamily != null && MaximumSubFamilyLevel >= 3)
                {
                    stringBuilder.AppendFormat("            <SubSubSubFamilyCode>{0}</SubSubSubFamilyCode>\n", Article.SubSubSubFamily.Code);
                }
                if (!string.IsNullOrEmpty(ImageHTTPPath))
                {
                    stringBuilder.AppendFormat("            <ImageHTTPPath>{0}</ImageHTTPPath>\n", ImageHTTPPath);
                }
                if (!string.IsNullOrEmpty(ArticleMatrixAttributes))
                {
                    stringBuilder.AppendFormat("            <Attributes>{0}</Attributes>\n", ArticleMatrixAttributes);
                }
                if (ArticleIssueNumber != null)
                {
                    // AppendFormat writes the object through its string form.
                    stringBuilder.AppendFormat("            <IssueNumber>{0}</IssueNumber>\n", ArticleIssueNumber);
                }
                // DiscountLevel, SellUnitCode, SAFTType and the two last dates all depend on
                // Article, so a null Article leaves every one of them out.
                if (Article != null)
                {
                    stringBuilder.AppendFormat("            <DiscountLevel>{0}</DiscountLevel>\n", Article.ArticleDiscountLevel);
                    if (SellUnit != null)
                    {
                        stringBuilder.AppendFormat("            <SellUnitCode>{0}</SellUnitCode>\n", SellUnit.UnitCode);
                    }
                    // The stored number is cast to eSAFTType and written as the member name. A
                    // value with no matching member comes out as its digits, as enum ToString
                    // does.
                    stringBuilder.AppendFormat("            <SAFTType>{0}</SAFTType>\n", ((eSAFTType)Article.SAFTType).ToString());
                    // Each last date appears only when it has a value, and it uses
                    // ConvertDateToXML, the date-only form, unlike the date and time form used for
                    // document dates further down.
                    if (Article.LastPurchaseDate.HasValue)
                    {
                        stringBuilder.AppendFormat("            <LastPurchaseDate>{0}</LastPurchaseDate>\n", xmlTools.ConvertDateToXML(Article.LastPurchaseDate.Value));
                    }
                    if (Article.LastSellDate.HasValue)
                    {
                        stringBuilder.AppendFormat("            <LastSellDate>{0}</LastSellDate>\n", xmlTools.ConvertDateToXML(Article.LastSellDate.Value));
                    }
                }
                // Dimensions are written in list order, and each one brings its own Attributes
                // block when it has any.
                if (ListArticleMatrix.Any())
                {
                    stringBuilder.Append("            <Matrix>\n");
                    foreach (cArticleDimension articleDimension in ListArticleMatrix)
                    {
                        stringBuilder.Append(articleDimension.GetXML());
                    }
                    stringBuilder.Append("            </Matrix>\n");
                }
                if (ListArticlePrice.Any())
                {
                    stringBuilder.Append("            <Prices>\n");
                    foreach (cArticlePrice articlePrice in ListArticlePrice)
                    {
                        // Every price gets the same visibility byte and hasFB flag, so all prices
                        // in one response are rendered with the same settings.
                        stringBuilder.Append(articlePrice.GetXML(visibleSalePrices, hasFB));
                    }
                    stringBuilder.Append("            </Prices>\n");
                }
                if (ListArticleStock.Any())
                {
                    stringBuilder.Append("            <Stocks>\n");
                    foreach (cArticleStock articleStock in ListArticleStock)
                    {
                        stringBuilder.Append(articleStock.GetXML());
                    }
                    stringBuilder.Append("            </Stocks>\n");
                }
                // Purchase and sale fees share cArticleTax.GetXML, so their TaxFee elements look
                // the same and differ only by the wrapper element.
                if (ListPurchaseTaxFees.Any())
                {
                    stringBuilder.Append("            <PurchaseTaxFees>\n");
                    foreach (cArticleTax purchaseTaxFee in ListPurchaseTaxFees)
                    {
                        stringBuilder.Append(purchaseTaxFee.GetXML());
                    }
                    stringBuilder.Append("            </PurchaseTaxFees>\n");
                }
                if (ListSaleTaxFees.Any())
                {
                    stringBuilder.Append("            <SaleTaxFees>\n");
                    foreach (cArticleTax saleTaxFee in ListSaleTaxFees)
                    {
                        stringBuilder.Append(saleTaxFee.GetXML());
                    }
                    stringBuilder.Append("            </SaleTaxFees>\n");
                }
                stringBuilder.Append("        </Article>\n");
                return stringBuilder.ToString();
            }
        }

        private class cArticles
        {
            /// <summary>
            /// Articles are rendered in the order they were added.
            /// </summary>
            public List<cArticle> List = new List<cArticle>();

            public cArticles()
            {
            }

            /// <summary>
            /// Unlike the sections inside cArticle, the Articles wrapper is always written, so an
            /// empty List yields an empty Articles element.
            /// </summary>
            public string GetXML(byte visibleSalePrices, bool hasFB)
            {
                StringBuilder stringBuilder = new StringBuilder();
                stringBuilder.Append("    <Articles>\n");
                foreach (cArticle article in List)
                {
                    stringBuilder.Append(article.GetXML(visibleSalePrices, hasFB));
                }
                stringBuilder.Append("    </Articles>\n");
                return stringBuilder.ToString();
            }
        }

        /// <summary>
        /// Top level of the article response. VisibleSalePrices and HasFB are set once here and
        /// passed down through cArticles and cArticle to every price element.
        /// </summary>
        private class cGetArticlesResult : cBaseResult
        {
            public cArticles Articles = new cArticles();
            public byte VisibleSalePrices;
            public bool HasFB;

            public override string GetXML()
            {
                // The rendered Articles fragment becomes the content of the GetArticlesResult root
                // through the base overload.
                return GetXML("GetArticlesResult", Articles.GetXML(VisibleSalePrices, HasFB));
            }
        }

        private class cDocumentPrintResult : cBaseResult
        {
            public string HTTPPath = "";

            public override string GetXML()
            {
                StringBuilder stringBuilder = new StringBuilder();
                stringBuilder.Append("        <DocumentPrint>\n");
                // Only & is escaped. A path such as a.pdf?x=1&y=2 becomes a.pdf?x=1&amp;y=2, and
                // all other characters pass through as they are.
                stringBuilder.AppendFormat("            <HTTPPath>{0}</HTTPPath>\n", HTTPPath.Replace("&", "&amp;"));
                stringBuilder.Append("        </DocumentPrint>\n");
                return GetXML("DocumentPrintResult", stringBuilder.ToString());
            }
        }

        private class cDocumentDeleteResult : cBaseResult
        {
            /// <summary>
            /// The builder stays empty, so the response carries only what the base GetXML writes
            /// for the DocumentDeleteResult root.
            /// </summary>
            public override string GetXML()
            {
                StringBuilder stringBuilder = new StringBuilder();
                return GetXML("DocumentDeleteResult", stringBuilder.ToString());
            }
        }

        private class cDocumentNotLiquidated
        {
            public DateTime? DocumentDate;

            /// <summary>
            /// The date is read from the header at once, so documentHeader must be non-null.
            /// DateTime? is a value type, so later changes to the header do not reach this object.
            /// </summary>
            public cDocumentNotLiquidated(DocumentHeader documentHeader)
            {
                DocumentDate = documentHeader.DocumentDate;
            }

            public string GetXML()
            {
                StringBuilder stringBuilder = new StringBuilder();
                XMLTools xmlTools = new XMLTools();
                stringBuilder.Append("    <DocumentNotLiquidated>\n");
                // A null date gives an empty element, and other dates are written in the XML date
                // and time format, like the DocumentDate of the other results.
                stringBuilder.AppendFormat("        <DocumentDate>{0}</DocumentDate>\n", DocumentDate.HasValue ? xmlTools.ConvertDateTimeToXML(DocumentDate.Value) : "");
                stringBuilder.Append("    </DocumentNotLiquidated>\n");
                return stringBuilder.ToString();
            }
        }

        private class cGetDateOfFirstDocumentNotLiquidatedResult : cBaseResult
        {
            public cDocumentNotLiquidated DocumentNotLiquidated;

            /// <summary>
            /// The base receives the method identifier, null and this method's request schema path,
            /// in that order.
            /// </summary>
            public cGetDateOfFirstDocumentNotLiquidatedResult()
                : base(eWebserviceMethod.GetDateOfFirstDocumentNotLiquidated, null, Global.Path.Disk.XSD.GetDateOfFirstDocumentNotLiquidatedRQ)
            {
            }

            public override string GetXML()
            {
                // If DocumentNotLiquidated was never set, the root gets empty content instead of
                // failing on a null reference.
                return GetXML("GetDateOfFirstDocumentNotLiquidatedResult", DocumentNotLiquidated != null ? DocumentNotLiquidated.GetXML() : "");
            }
        }

        private class cDocumentInfoResult : cBaseResult
        {
            /// <summary>
            /// As with the delete result, the body is empty, and only the base output for the
            /// DocumentInfoResult root is returned.
            /// </summary>
            public override string GetXML()
            {
                StringBuilder stringBuilder = new StringBuilder();
                return GetXML("DocumentInfoResult", stringBuilder.ToString());
            }
        }

        private class cGetEntityDocumentsResult : cBaseResult
        {
            /// <summary>
            /// Holds an already built XML fragment that is inserted without change.
            /// </summary>
            public string ExtraContent;

            public override string GetXML()
            {
                StringBuilder stringBuilder = new StringBuilder();
                // AppendLine adds a line break after the fragment. A null ExtraContent yields only
                // the line break.
                stringBuilder.AppendLine(ExtraContent);
                return GetXML("GetEntityDocumentsResult", stringBuilder.ToString());
            }
        }

        /// <summary>
        /// Totals of one terminal. Unlike the article classes, these elements are written with no
        /// leading indentation.
        /// </summary>
        private class cTotalsPerTerminal
        {
            public int TerminalConfigurationID;
            public int TerminalConfigurationCode;
            public string TerminalConfigurationDesignation;
            public DateTime Date;
            public DateTime OpenDate;
            public string OpenUserLogin;
            public DateTime CloseDate;
            public string CloseUserLogin;
            public decimal TotalWithoutTaxes;
            public decimal TotalWithTaxes;

            public cTotalsPerTerminal()
            {
            }

            /// <summary>
            /// Date is written date-only through ConvertDateToXML, while OpenDate and CloseDate
            /// keep their time through ConvertDateTimeToXML. Both totals go through
            /// ConvertDecimalToXML. The designation and both logins are inserted unencoded.
            /// </summary>
            public string GetXML()
            {
                StringBuilder stringBuilder = new StringBuilder();
                XMLTools xmlTools = new XMLTools();
                stringBuilder.Append("<Terminal>\n");
                stringBuilder.AppendFormat("<Code>{0}</Code>\n", TerminalConfigurationCode);
                stringBuilder.AppendFormat("<Designation>{0}</Designation>\n", TerminalConfigurationDesignation);
                stringBuilder.AppendFormat("<Date>{0}</Date>\n", xmlTools.ConvertDateToXML(Date));
                stringBuilder.AppendFormat("<OpenDate>{0}</OpenDate>\n", xmlTools.ConvertDateTimeToXML(OpenDate));
                stringBuilder.AppendFormat("<OpenUserLogin>{0}</OpenUserLogin>\n", OpenUserLogin);
                stringBuilder.AppendFormat("<CloseDate>{0}</CloseDate>\n", xmlTools.ConvertDateTimeToXML(CloseDate));
                stringBuilder.AppendFormat("<CloseUserLogin>{0}</CloseUserLogin>\n", CloseUserLogin);
                stringBuilder.AppendFormat("<TotalWithoutTaxes>{0}</TotalWithoutTaxes>\n", xmlTools.ConvertDecimalToXML(TotalWithoutTaxes));
                stringBuilder.AppendFormat("<TotalWithTaxes>{0}</TotalWithTaxes>\n", xmlTools.ConvertDecimalToXML(TotalWithTaxes));
                stringBuilder.Append("</Terminal>\n");
                return stringBuilder.ToString();
            }
        }

        private class cGetTotalsPerTerminalResult : cBaseResult
        {
            public List<cTotalsPerTerminal> List = new List<cTotalsPerTerminal>();

            public override string GetXML()
            {
                StringBuilder stringBuilder = new StringBuilder();
                stringBuilder.Append("<Terminals>\n");
                // An empty list gives an empty Terminals element.
                foreach (cTotalsPerTerminal totalsPerTerminal in List)
                {
                    stringBuilder.Append(totalsPerTerminal.GetXML());
                }
                stringBuilder.Append("</Terminals>\n");
                // Terminals are written in list order, and the wrapped fragment becomes the
                // GetTotalsPerTerminalResult content.
                return GetXML("GetTotalsPerTerminalResult", stringBuilder.ToString());
            }
        }

        private class cDocumentPaymentType
        {
            /// <summary>
            /// A byte, so it holds values from 0 to 255.
            /// </summary>
            public byte Number;
            public int ID;
            public string Designation = "";
            public decimal PaymentValue;
            public decimal ExchangeValueInLocalCurrency;
            public decimal Total;

            public cDocumentPaymentType()
            {
            }

            /// <summary>
            /// Renders one PaymentType. The three amounts go through ConvertDecimalToXML, and
            /// Designation is inserted unencoded.
            /// </summary>
            public string GetXML()
            {
                StringBuilder stringBuilder = new StringBuilder();
                XMLTools xmlTools = new XMLTools();
                stringBuilder.Append("<PaymentType>\n");
                stringBuilder.AppendFormat("<Number>{0}</Number>\n", Number);
                stringBuilder.AppendFormat("<ID>{0}</ID>\n", ID);
                stringBuilder.AppendFormat("<Designation>{0}</Designation>\n", Designation);
                stringBuilder.AppendFormat("<PaymentValue>{0}</PaymentValue>\n", xmlTools.ConvertDecimalToXML(PaymentValue));
                stringBuilder.AppendFormat("<ExchangeValueInLocalCurrency>{0}</ExchangeValueInLocalCurrency>\n", xmlTools.ConvertDecimalToXML(ExchangeValueInLocalCurrency));
                stringBuilder.AppendFormat("<Total>{0}</Total>\n", xmlTools.ConvertDecimalToXML(Total));
                stringBuilder.Append("</PaymentType>\n");
                return stringBuilder.ToString();
            }
        }

        private class cDocumentHeaders
        {
            public string DocumentTypeCode;
            public string DocumentNumber;
            public string DocumentNumberPartSerial;
            /// <summary>
            /// Nullable, and GetXML writes an empty element when it has no value.
            /// </summary>
            public long? DocumentNumberPartNumber;
            public string EntityTaxPayerID;
            public bool IsDeleted;
            public int TerminalConfigurationCode;
            public string TerminalConfigurationDesignation;
            public DateTime DocumentDate;
            public DateTime SystemDate;
            public string UserLogin;
            public string CurrencyCode = "";
            public decimal TotalWithoutTaxes;
            public decimal TotalAppliedTaxes;
            public decimal TotalWithTaxes;
            public string FolioNumber;
            public string RoomID;
            public List<cDocumentPaymentType> ListPaymentTypes = new List<cDocumentPaymentType>();

            public cDocumentHeaders()
            {
            }

            /// <summary>
            /// Renders one DocumentHeader. Example: IsDeleted true writes
            /// &lt;IsDeleted&gt;1&lt;/IsDeleted&gt; and false writes 0, while a null part number
            /// writes an empty DocumentNumberPartNumber element. FolioNumber and RoomID are left
            /// out when null or empty, but PaymentTypes is always written, even with no entries.
            /// </summary>
            public string GetXML()
            {
                StringBuilder stringBuilder = new StringBuilder();
                XMLTools xmlTools = new XMLTools();
                stringBuilder.Append("<DocumentHeader>\n");
                stringBuilder.AppendFormat("<DocumentTypeCode>{0}</DocumentTypeCode>\n", DocumentTypeCode);
                stringBuilder.AppendFormat("<DocumentNumber>{0}</DocumentNumber>\n", DocumentNumber);
                stringBuilder.AppendFormat("<DocumentNumberPartSerial>{0}</DocumentNumberPartSerial>\n", DocumentNumberPartSerial);
                stringBuilder.AppendFormat("<DocumentNumberPartNumber>{0}</DocumentNumberPartNumber>\n", DocumentNumberPartNumber.HasValue ? DocumentNumberPartNumber.Value.ToString() : "");
                stringBuilder.AppendFormat("<EntityTaxPayerID>{0}</EntityTaxPayerID>\n", EntityTaxPayerID);
                stringBuilder.AppendFormat("<IsDeleted>{0}</IsDeleted>\n", IsDeleted ? "1" : "0");
                stringBuilder.AppendFormat("<TerminalConfigurationCode>{0}</TerminalConfigurationCode>\n", TerminalConfigurationCode);
                stringBuilder.AppendFormat("<TerminalConfigurationDesignation>{0}</TerminalConfigurationDesignation>\n", TerminalConfigurationDesignation);
                // DocumentDate and SystemDate both keep their time through ConvertDateTimeToXML.
                stringBuilder.AppendFormat("<DocumentDate>{0}</DocumentDate>\n", xmlTools.ConvertDateTimeToXML(DocumentDate));
                stringBuilder.AppendFormat("<SystemDate>{0}</SystemDate>\n", xmlTools.ConvertDateTimeToXML(SystemDate));
                stringBuilder.AppendFormat("<UserLogin>{0}</UserLogin>\n", UserLogin);
                stringBuilder.AppendFormat("<CurrencyCode>{0}</CurrencyCode>\n", CurrencyCode);
                stringBuilder.AppendFormat("<TotalWithoutTaxes>{0}</TotalWithoutTaxes>\n", xmlTools.ConvertDecimalToXML(TotalWithoutTaxes));
                stringBuilder.AppendFormat("<TotalAppliedTaxes>{0}</TotalAppliedTaxes>\n", xmlTools.ConvertDecimalToXML(TotalAppliedTaxes));
                stringBuilder.AppendFormat("<TotalWithTaxes>{0}</TotalWithTaxes>\n", xmlTools.ConvertDecimalToXML(TotalWithTaxes));
                if (!string.IsNullOrEmpty(FolioNumber))
                {
                    stringBuilder.AppendFormat("<FolioNumber>{0}</FolioNumber>\n", FolioNumber);
                }
                if (!string.IsNullOrEmpty(RoomID))
                {
                    stringBuilder.AppendFormat("<RoomID>{0}</RoomID>\n", RoomID);
                }
                stringBuilder.Append("<PaymentTypes>\n");
                foreach (cDocumentPaymentType paymentType in ListPaymentTypes)
                {
                    stringBuilder.Append(paymentType.GetXML());
                }
                stringBuilder.Append("</PaymentTypes>\n");
                stringBuilder.Append("</DocumentHeader>\n");
                return stringBuilder.ToString();
            }
        }

        private class cGetDocumentHeadersResult : cBaseResult
        {
            public List<cDocumentHeaders> List = new List<cDocumentHeaders>();

            public override string GetXML()
            {
                StringBuilder stringBuilder = new StringBuilder();
                stringBuilder.Append("<DocumentHeaders>\n");
                foreach (cDocumentHeaders documentHeaders in List)
                {
                    stringBuilder.Append(documentHeaders.GetXML());
                }
                stringBuilder.Append("</DocumentHeaders>\n");
                // Headers are written in list order inside DocumentHeaders, which is present even
                // when the list is empty.
                return GetXML("GetDocumentHeadersResult", stringBuilder.ToString());
            }
        }

        /// <summary>
        /// A tax entry that can nest. Taxes holds child entries of the same type, forming a tree
        /// that GetTaxXML walks depth first, and a null Taxes means the entry has no children.
        /// </summary>
        private class cDocumentDetailTax
        {
            public string TaxFeeCode;
            public double TaxFeeRatePercentage;
            public decimal TaxFeeRateFixedAmount;
            public List<cDocumentDetailTax> Taxes;

            public cDocumentDetailTax()
            {
            }
        }

        private class cDocumentDetail
        {
            public int DocumentDetailID;
            public int ArticleID;
            public string DocumentTypeCode;
            public string DocumentNumber;
            public string DocumentNumberPartSerial;
            public long? DocumentNumberPartNumber;
            public bool IsDeleted;
            public int Number;
            public DateTime DocumentDate;
            public string DocumentCurrencyCode;
            public string UserLogin;
            public string ArticleCode;
            public string ArticleDesignation;
            public int FamilyCode;
            public int? SubFamilyCode;
            public int? SubSubFamilyCode;
            public double Quantity;
            public decimal UnitaryPriceWithoutTaxes;
            public decimal UnitaryPriceWithTaxes;
            public decimal TotalWithoutTaxes;
            public decimal TotalAppliedTaxes;
            public decimal TotalWithTaxes;
            public List<cDocumentDetailTax> Taxes;

            public cDocumentDetail()
            {
            }

            /// <summary>
            /// Renders one DocumentDetail in a fixed element order. ArticleDesignation is the only
            /// text value passed through XMLTools.GetSafeContent, here with both int? arguments
            /// null. The CurrencyCode element takes its value from DocumentCurrencyCode.
            /// </summary>
            public string GetXML()
            {
                StringBuilder stringBuilder = new StringBuilder();
                XMLTools xmlTools = new XMLTools();
                stringBuilder.Append("<DocumentDetail>\n");
                stringBuilder.AppendFormat("<DocumentTypeCode>{0}</DocumentTypeCode>\n", DocumentTypeCode);
                stringBuilder.AppendFormat("<DocumentNumber>{0}</DocumentNumber>\n", DocumentNumber);
                stringBuilder.AppendFormat("<DocumentNumberPartSerial>{0}</DocumentNumberPartSerial>\n", DocumentNumberPartSerial);
                stringBuilder.AppendFormat("<DocumentNumberPartNumber>{0}</DocumentNumberPartNumber>\n", DocumentNumberPartNumber.HasValue ? DocumentNumberPartNumber.Value.ToString() : "");
                stringBuilder.AppendFormat("<IsDeleted>{0}</IsDeleted>\n", IsDeleted ? "1" : "0");
                stringBuilder.AppendFormat("<Number>{0}</Number>\n", Number);
                stringBuilder.AppendFormat("<DocumentDate>{0}</DocumentDate>\n", xmlTools.ConvertDateTimeToXML(DocumentDate));
                stringBuilder.AppendFormat("<UserLogin>{0}</UserLogin>\n", UserLogin);
                stringBuilder.AppendFormat("<CurrencyCode>{0}</CurrencyCode>\n", DocumentCurrencyCode);
                stringBuilder.AppendFormat("<ArticleCode>{0}</ArticleCode>\n", ArticleCode);
                stringBuilder.AppendFormat("<ArticleDesignation>{0}</ArticleDesignation>\n", xmlTools.GetSafeContent(ArticleDesignation, default(int?), default(int?)));
                stringBuilder.AppendFormat("<FamilyCode>{0}</FamilyCode>\n", FamilyCode);
                // The two sublevel checks are independent, so SubSubFamilyCode can appear without
                // SubFamilyCode.
                if (SubFamilyCode.HasValue)
                {
                    stringBuilder.AppendFormat("<SubFamilyCode>{0}</SubFamilyCode>\n", SubFamilyCode);
                }
                if (SubSubFamilyCode.HasValue)
                {
                    stringBuilder.AppendFormat("<SubSubFamilyCode>{0}</SubSubFamilyCode>\n", SubSubFamilyCode);
                }
                stringBuilder.AppendFormat("<Quantity>{0}</Quantity>\n", xmlTools.ConvertDoubleToXML(Quantity));
                // A null Taxes leaves the Taxes element out, while an empty list writes an empty
                // one. Taxes sit between Quantity and the unit prices.
                if (Taxes != null)
                {
                    stringBuilder.Append("<Taxes>\n");
                    foreach (cDocumentDetailTax tax in Taxes)
                    {
                        stringBuilder.Append(GetTaxXML(xmlTools, tax));
                    }
                    stringBuilder.Append("</Taxes>\n");
                }
                stringBuilder.AppendFormat("<UnitaryPriceWithoutTaxes>{0}</UnitaryPriceWithoutTaxes>\n", xmlTools.ConvertDecimalToXML(UnitaryPriceWithoutTaxes));
                stringBuilder.AppendFormat("<UnitaryPriceWithTaxes>{0}</UnitaryPriceWithTaxes>\n", xmlTools.ConvertDecimalToXML(UnitaryPriceWithTaxes));
                stringBuilder.AppendFormat("<TotalWithoutTaxes>{0}</TotalWithoutTaxes>\n", xmlTools.ConvertDecimalToXML(TotalWithoutTaxes));
                stringBuilder.AppendFormat("<TotalAppliedTaxes>{0}</TotalAppliedTaxes>\n", xmlTools.ConvertDecimalToXML(TotalAppliedTaxes));
                stringBuilder.AppendFormat("<TotalWithTaxes>{0}</TotalWithTaxes>\n", xmlTools.ConvertDecimalToXML(TotalWithTaxes));
                stringBuilder.Append("</DocumentDetail>\n");
                return stringBuilder.ToString();
            }

            /// <summary>
            /// Renders one Tax and then, inside it after its two rates, each child tax by calling
            /// itself. Example: tax A with child B, and B with child C, gives
            /// &lt;Tax&gt;A&lt;Tax&gt;B&lt;Tax&gt;C&lt;/Tax&gt;&lt;/Tax&gt;&lt;/Tax&gt;, each level
            /// with its own code and rates. The one XMLTools instance is shared down the recursion.
            /// </summary>
            private string GetTaxXML(XMLTools xmlTools, cDocumentDetailTax tax)
            {
                StringBuilder stringBuilder = new StringBuilder();
                stringBuilder.Append("<Tax>\n");
                stringBuilder.AppendFormat("<TaxFeeCode>{0}</TaxFeeCode>\n", tax.TaxFeeCode);
                // Both rates are always written, the double through ConvertDoubleToXML and the
                // decimal through ConvertDecimalToXML, unlike cArticleTax, which writes only the
                // one matching its Type.
                stringBuilder.AppendFormat("<TaxFeeRatePercentage>{0}</TaxFeeRatePercentage>\n", xmlTools.ConvertDoubleToXML(tax.TaxFeeRatePercentage));
                stringBuilder.AppendFormat("<TaxFeeRateFixedAmount>{0}</TaxFeeRateFixedAmount>\n", xmlTools.ConvertDecimalToXML(tax.TaxFeeRateFixedAmount));
                if (tax.Taxes != null)
                {
                    foreach (cDocumentDetailTax childTax in tax.Taxes)
                    {
                        stringBuilder.Append(GetTaxXML(xmlTools, childTax));
                    }
                }
                stringBuilder.Append("</Tax>\n");
                return stringBuilder.ToString();
            }
        }

        private class cGetDocumentDetailsResult : cBaseResult
        {
            public List<cDocumentDetail> List = new List<cDocumentDetail>();

            public override string GetXML()
            {
                StringBuilder stringBuilder = new StringBuilder();
                stringBuilder.Append("<DocumentDetails>\n");
                foreach (cDocumentDetail documentDetail in List)
                {
                    stringBuilder.Append(documentDetail.GetXML());
                }
                stringBuilder.Append("</DocumentDetails>\n");
                // Details are written in list order inside DocumentDetails, which is present even
                // when the list is empty.
                return GetXML("GetDocumentDetailsResult", stringBuilder.ToString());
            }
        }

        private class cPayDocumentsResult : cBaseResult
        {
            public string ExtraContent;

            /// <summary>
            /// Does the same as assigning ExtraContent directly.
            /// </summary>
            public void SetExtraContent(string extraContent)
            {
                ExtraContent = extraContent;
            }

            public override string GetXML()
            {
                StringBuilder stringBuilder = new StringBuilder();
                // As in the entity documents result, the prepared fragment is inserted unchanged
                // with a trailing line break, and a null value leaves only the break.
                stringBuilder.AppendLine(ExtraContent);
                return GetXML("PayDocumentsResult", stringBuilder.ToString());
            }
        }

        private class cSignAndStorePDFResult : cBaseResult
        {
            public string RequestID;

            public override string GetXML()
            {
                StringBuilder stringBuilder = new StringBuilder();
                stringBuilder.Append("        <SignAndStorePDF>\n");
                // Built by concatenation, so a null RequestID yields an empty RequestID element.
                // The value is not encoded.
                stringBuilder.Append("            <RequestID>" + RequestID + "</RequestID>\n");
                stringBuilder.Append("        </SignAndStorePDF>\n");
                return GetXML("SignAndStorePDFResult", stringBuilder.ToString());
            }
        }

        /// <summary>
        /// A copy of an address taken from either an Entity or an EntityAddress. The fields are
        /// copied at construction, so GetXML shows the source values as they were then.
        /// </summary>
        private class cEntityAddress
        {
            public string Designation = "";
            public string Address = "";
            public string ZipCode = "";
            public string Location = "";
            public string CountryCode = "";
            public string Phone = "";
            public string Fax = "";

            /// <summary>
            /// Designation is left empty for an entity's own address. entity.Country must be
            /// non-null, because its Code is read.
            /// </summary>
            public cEntityAddress(Entity entity)
            {
                Designation = "";
                Address = entity.Address;
                ZipCode = entity.ZipCode;
                Location = entity.Location;
                CountryCode = entity.Country.Code;
                Phone = entity.Phone;
                Fax = entity.Fax;
            }

            /// <summary>
            /// entityAddress.Country must be non-null here too, because its Code is read.
            /// </summary>
            public cEntityAddress(EntityAddress entityAddress)
            {
                Designation = entityAddress.Designation;
                Address = entityAddress.Address;
                ZipCode = entityAddress.ZipCode;
                Location = entityAddress.Location;
                CountryCode = entityAddress.Country.Code;
                Phone = entityAddress.Phone;
                Fax = entityAddress.Fax;
            }

            /// <summary>
            /// With IncludeRootAndDesignation true, the fields are wrapped in an Address element
            /// with a Designation, and 8 extra spaces put the wrapper at 16 and its children at 20.
            /// With false, only the fields are written, at 12 spaces, with no wrapper and no
            /// Designation, so the caller supplies any enclosing element.
            /// </summary>
            public string GetXML(bool IncludeRootAndDesignation)
            {
                StringBuilder stringBuilder = new StringBuilder();
                string indentation = "";
                if (IncludeRootAndDesignation)
                {
                    indentation = "        ";
                }
                if (IncludeRootAndDesignation)
                {
                    stringBuilder.Append(indentation + "        <Address>\n");
                    stringBuilder.AppendFormat(indentation + "            <Designation>{0}</Designation>\n", HttpUtility.HtmlEncode(Designation));
                }
                // Address, ZipCode, Location and Phone go through Encryption.GenericDecryptWithKey
                // and then HtmlEncode, so the encoding applies to the decrypted text. Designation
                // and CountryCode are only HtmlEncoded.
                stringBuilder.AppendFormat(indentation + "            <Address>{0}</Address>\n", HttpUtility.HtmlEncode(Encryption.GenericDecryptWithKey(Address)));
                stringBuilder.AppendFormat(indentation + "            <ZipCode>{0}</ZipCode>\n", HttpUtility.HtmlEncode(Encryption.GenericDecryptWithKey(ZipCode)));
                stringBuilder.AppendFormat(indentation + "            <Location>{0}</Location>\n", HttpUtility.HtmlEncode(Encryption.GenericDecryptWithKey(Location)));
                stringBuilder.AppendFormat(indentation + "            <CountryCode>{0}</CountryCode>\n", HttpUtility.HtmlEncode(CountryCode));
                stringBuilder.AppendFormat(indentation + "            <Phone>{0}</Phone>\n", HttpUtility.HtmlEncode(Encryption.GenericDecryptWithKey(Phone)));
                if (IncludeRootAndDesignation)
                {
                    stringBuilder.Append(indentation + "        </Address>\n");
                }
                return stringBuilder.ToString();
            }
        }

        private partial class cEntity
        {
            public int Code;
            public eEntityType EntityType;
            public bool IsBlocked;
            public decimal CreditLimit;
            public ePriceType PriceType;
            public float DiscountPercentage1;
            public float DiscountPercentage2;
            public byte DiscountLevel;
            /// <summary>
            /// Null until assigned. Each cEntityAddress constructor needs a non-null Entity or
            /// EntityAddress with a Country.
            /// </summary>
            public cEntityAddress Address;
        }
    }
}
