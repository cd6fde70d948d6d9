using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;
using ActReports = DataDynamics.ActiveReports;
using ActRep = DataDynamics.ActiveReports.Document;
using SqlClient = System.Data.SqlClient;
using SGF = DorneTia;

namespace Web.BusinessFunctions
{
    /// <summary>
    /// Holds only the company context, configuration objects and connection strings set in the
    /// constructor; search and import calls keep no results in fields and write into the lists and
    /// collections passed to them. When the company has no MWI general configuration, both stored
    /// connection strings stay empty. The import and search queries then throw inside their try
    /// blocks and are reported as ErrorGettingTransactions.
    /// </summary>
    public class BFMWI
    {
        #region Classes
        /// <summary>
        /// One sale document as a search found it. On every search path the money fields hold
        /// absolute values and IsCredit carries the sign, so code that needs a signed total must
        /// combine the two. TransactionID is the key the importers use to select lines and the
        /// searches use to skip duplicates in a DocumentList.
        /// </summary>
        public class cDocumentHeader
        {
            /// <summary>
            /// The checkbox ID is built from TransactionID, so transaction 12345 gets
            /// "cbSelected12345". ClientIDMode.Static makes ASP.NET render that ID unchanged, so
            /// two headers with the same TransactionID on one page would render the same ID. Only
            /// StoreCode, TransactionID and Source are set here; the search methods fill in the
            /// rest afterwards.
            /// </summary>
            public cDocumentHeader(string storeCode, long ID, eMWIDocumentSource source)
            {
                StoreCode = storeCode;
                TransactionID = ID;
                Source = source;
                cbSelected = new CheckBox();
                cbSelected.ID = "cbSelected" + TransactionID.ToString();
                cbSelected.ClientIDMode = ClientIDMode.Static;
                cbSelected.CssClass = "cFormGenericCheckBox";
            }

            /// <summary>
            /// Copies a header field by field and leaves the source untouched: the tax info entries
            /// are cloned, and a new checkbox is created that takes only its Checked state from the
            /// source.
            /// </summary>
            public cDocumentHeader(cDocumentHeader documentHeader)
            {
                IsCredit = documentHeader.IsCredit;
                StoreCode = documentHeader.StoreCode;
                TransactionID = documentHeader.TransactionID;
                WorkStationID = documentHeader.WorkStationID;
                SequenceNumber = documentHeader.SequenceNumber;
                BeginDateTime = documentHeader.BeginDateTime;
                OperatorID = documentHeader.OperatorID;
                OperatorCode = documentHeader.OperatorCode;
                TransactionStatus = documentHeader.TransactionStatus;
                CancelFlag = documentHeader.CancelFlag;
                BusinessUnitID = documentHeader.BusinessUnitID;
                LoyaltyProgramAccountID = documentHeader.LoyaltyProgramAccountID;
                LoyaltyProgramID = documentHeader.LoyaltyProgramID;
                DocTotal = documentHeader.DocTotal;
                NetTotal = documentHeader.NetTotal;
                TransactionNetAmount = documentHeader.TransactionNetAmount;
                TransactionTaxAmount = documentHeader.TransactionTaxAmount;
                ExtendedDiscountAmount = documentHeader.ExtendedDiscountAmount;
                AssociatedDocuments = documentHeader.AssociatedDocuments;
                SGFTickets_FACTURA_ID = documentHeader.SGFTickets_FACTURA_ID;
                Source = documentHeader.Source;
                CalypsoDocumentID = documentHeader.CalypsoDocumentID;
                EntityTaxPayerID = documentHeader.EntityTaxPayerID;

                // A fresh CheckBox instead of the source's control, because an ASP.NET control can
                // sit in only one Controls collection. The ID is rebuilt from the copied
                // TransactionID, so it equals the source's ID.
                cbSelected = new CheckBox();
                cbSelected.ID = "cbSelected" + TransactionID.ToString();
                cbSelected.ClientIDMode = ClientIDMode.Static;
                cbSelected.CssClass = "cFormGenericCheckBox";
                cbSelected.Checked = documentHeader.cbSelected.Checked;

                CurrencyCode = documentHeader.CurrencyCode;

                Peltetor4DocumentIdentification = documentHeader.Peltetor4DocumentIdentification;
                // Each entry is copied into a new object, so later changes to the copy's Type,
                // TaxFeeCode or Percentage leave the source header's list as it was.
                foreach (cDocumentTaxInfo taxInfo in documentHeader.DocumentTaxInfo)
                {
                    DocumentTaxInfo.Add(new cDocumentTaxInfo()
                    {
                        Type = taxInfo.Type,
                        TaxFeeCode = taxInfo.TaxFeeCode,
                        Percentage = taxInfo.Percentage
                    });
                }
            }

            /// <summary>
            /// True when the source total was negative: the PBC_VAT gross amount,
            /// TransactionGrandAmount, or the summed TK_Total for SGF tickets. The amount fields
            /// below then hold the absolute value.
            /// </summary>
            public bool IsCredit;
            /// <summary>
            /// The warehouse Transaction.ID or the original MWI W_ReceiptID as read; for SGF
            /// tickets, the number built by GenerateReceiptID. It names the checkbox, selects the
            /// lines in the AddDocumentDetailsFrom methods and is the duplicate key in the
            /// DocumentList checks.
            /// </summary>
            public long TransactionID;
            public string StoreCode = "";
            /// <summary>
            /// Register and ticket numbers. They are null when the source column is null, and
            /// OriginalDocument then prints them as empty text around the slash.
            /// </summary>
            public int? WorkStationID;
            public int? SequenceNumber;
            public DateTime? BeginDateTime;
            public int? OperatorID;
            public string OperatorCode = "";
            public string TransactionStatus = "";
            public int? CancelFlag;
            public string BusinessUnitID = "";
            public string LoyaltyProgramAccountID = "";
            public string LoyaltyProgramID = "";
            /// <summary>
            /// Absolute gross total. For original MWI headers it is the sum of the PBC_VAT gross
            /// amounts; for SGF tickets it is the sum of the lines' TK_Total.
            /// </summary>
            public decimal DocTotal;
            public decimal ExtendedAmountBeforeDiscounts;
            public decimal ExtendedDiscountAmount;
            /// <summary>
            /// Absolute net total. The warehouse query falls back to TransactionGrandAmount when
            /// the lines' ExtendedAmount sum is 0, and AddDocumentToList copies DocTotal into it
            /// while it is still 0, so SGF headers show the same net and gross.
            /// </summary>
            public decimal NetTotal;
            public decimal TransactionTaxAmount;
            public decimal TransactionNetAmount;
            public string AssociatedDocuments = "";
            /// <summary>
            /// Invoice number returned by CheckReceiptInvoice for SGF tickets; 0 when no single
            /// invoice matched, and null for the other sources.
            /// </summary>
            public int? SGFTickets_FACTURA_ID;
            /// <summary>
            /// Chooses the importer in AddDetailsFromDocument and the document lookup in
            /// CreateOriginalDocumentReport. The importer treats any value other than SGFTickets or
            /// OriginalMWI as the data warehouse.
            /// </summary>
            public eMWIDocumentSource Source;
            public CheckBox cbSelected;
            /// <summary>
            /// Prefers the Calypso ID when one is set; otherwise it prints "workstation /
            /// sequence", so WorkStationID 3 and SequenceNumber 1502 give "3 / 1502", and two nulls
            /// give " / ".
            /// </summary>
            public string OriginalDocument
            {
                get
                {
                    if (!string.IsNullOrEmpty(CalypsoDocumentID))
                    {
                        return CalypsoDocumentID;
                    }
                    return string.Format("{0} / {1}", WorkStationID, SequenceNumber);
                }
            }
            /// <summary>
            /// Stays empty text until a CWIDocuments row supplies it. The completion step in
            /// SearchDocumentsInOriginalMWI selects headers by comparing it with "", so a value
            /// that was not found must stay "" and not null.
            /// </summary>
            public string CalypsoDocumentID = "";
            public string EntityTaxPayerID = "";
            /// <summary>
            /// Starts true and nothing in this class clears it, so the IsNew filters in
            /// SearchDocumentsInOriginalMWI pass every header that call created.
            /// </summary>
            public bool IsNew = true;
            /// <summary>
            /// CreateOriginalDocumentReport matches this against Currencies.CurrencyCode and falls
            /// back to the local currency when the code is empty or unknown.
            /// </summary>
            public string CurrencyCode = "";
            /// <summary>
            /// Space-separated text that GetPeltetorDocumentFromIdentification splits into exactly
            /// three parts: type code, document number and year.
            /// </summary>
            public string Peltetor4DocumentIdentification = "";
            /// <summary>
            /// For original MWI headers, holds one entry per VAT type found in PBC_VAT.
            /// AddDocumentDetailsFromOriginalMWI looks entries up by Type with SingleOrDefault, so
            /// the add loop in the search checks with Any before it adds.
            /// </summary>
            public List<cDocumentTaxInfo> DocumentTaxInfo = new List<cDocumentTaxInfo>();
        }

        /// <summary>
        /// Tax rate found for one VAT type of an original MWI receipt: Type is the receipt's
        /// VAT_TYPE byte, and Percentage and TaxFeeCode are the nearest configured rate chosen by
        /// FixTaxInfo.
        /// </summary>
        public class cDocumentTaxInfo
        {
            public byte Type;
            public string TaxFeeCode;
            public decimal Percentage;
        }

        /// <summary>
        /// One tax rate attached to a line. The warehouse importer fills the IDs and the percent;
        /// the original MWI and SGF importers set only VAT_TYPE and the percent.
        /// </summary>
        public class cTaxDetail
        {
            public int? TaxDetailID { get; set; }
            public int? TaxDetailTypeID { get; set; }
            /// <summary>
            /// A percentage number, such as 23 for 23%, read by cDocumentDetail.TaxPercentage. It
            /// is null from the warehouse when the TaxDetailType row or its Percent is missing.
            /// </summary>
            public decimal? TaxDetailTypePercent { get; set; }
            public int? VAT_TYPE { get; set; }
        }

        /// <summary>
        /// One line of a document with its own selection checkbox, quantity text box and marker
        /// label, so a page can render the lines as an editable grid. OriginalQuantity comes from
        /// the source, QuantityUsed from MWISales, and Quantity is whatever the user typed into
        /// txtQuantity.
        /// </summary>
        public class cDocumentDetail
        {
            /// <summary>
            /// The header this line came from. Every importer sets it, but the properties below
            /// still handle null.
            /// </summary>
            public cDocumentHeader Document;
            public long TransactionID;
            public string StoreCode = "";
            public int? WorkStationID;
            public int? SequenceNumber;
            public DateTime? BeginDateTime;
            public int? LineNumber;
            /// <summary>
            /// Set by cDocumentDetails.Add and used to suffix the control IDs; it stays 0 until the
            /// line is added to a collection.
            /// </summary>
            public long UniqueID;
            /// <summary>
            /// Key of the line in its source: the warehouse Sale.ID, the original MWI LINE_NO, or
            /// the number built by GenerateSaleID for SGF. Together with TransactionID and Source
            /// it selects the matching MWISales row.
            /// </summary>
            public long SaleID;
            /// <summary>
            /// OriginalQuantity is the sold amount, made absolute for warehouse and original MWI
            /// lines. QuantityUsed is the MWISales QuantityBalance already recorded, and
            /// QuantityToUse is their difference at import time: 5 sold with 2 recorded leaves 3.
            /// </summary>
            public decimal OriginalQuantity;
            public decimal QuantityToUse;
            public decimal QuantityUsed;
            public string ArticleCode = "";
            public string ArticleDescription = "";
            public string UnitOfMeasuresCode = "";
            /// <summary>
            /// Net and tax parts of ExtendedAmount. They are read from the warehouse or derived
            /// from the rate for original MWI lines; SGF lines leave both at 0.
            /// </summary>
            public decimal TaxableAmount;
            public decimal TaxAmount;
            public decimal RegularSalesUnitPrice;
            public decimal SaleDiscountAmount;
            public decimal ActualSalesUnitPrice;
            public bool? FRACTION_GOODS;
            public bool? BulkyItem;
            public bool? FamilyItem;
            public bool? BargainItem;
            /// <summary>
            /// Raw SGF ticket values, set to 0 when the column is null; only the SGF importer
            /// writes them.
            /// </summary>
            public decimal? SGFDiscountRate;
            public decimal? SGFDiscountValue;
            public decimal? SGFTaxValue;
            public decimal? SGFIncidence;
            public decimal? SGFUnitaryPrice;
            /// <summary>
            /// Line amounts as absolute values. ExtendedAmountBeforeDiscounts is set for original
            /// MWI lines only when the receipt had a client discount, and ExtendedDiscountAmount is
            /// 0 for every original MWI line.
            /// </summary>
            public decimal ExtendedAmountBeforeDiscounts;
            public decimal ExtendedDiscountAmount;
            public decimal ExtendedAmount;
            public decimal ExtendedAmountBeforeTax;
            /// <summary>
            /// Tax label that GetTaxLetter stores with the line's rate for the report's tax
            /// summary. The warehouse value "VAT" is rewritten to "IVA", and original MWI lines
            /// default to "IVA".
            /// </summary>
            public string TaxFeeCode = "";

            /// <summary>
            /// For warehouse lines, set from the ReasonCode on the first joined row of the sale.
            /// For original MWI lines, HasEmployeeDiscount reflects whether the receipt had any
            /// client discount. SGF lines leave all three false.
            /// </summary>
            public bool HasEmployeeDiscount;
            public bool HasVoucherDiscount;
            public bool HasServiceDiscount;


            /// <summary>
            /// The header's Calypso ID, or "" when there is no header or the header has none.
            /// </summary>
            public string CalypsoDocumentID
            {
                get
                {
                    if (Document != null && !string.IsNullOrEmpty(Document.CalypsoDocumentID))
                    {
                        return Document.CalypsoDocumentID;
                    }
                    else
                    {
                        return "";
                    }
                }
            }
            /// <summary>
            /// Makes the same choice as cDocumentHeader.OriginalDocument, but the fallback uses
            /// this line's own WorkStationID and SequenceNumber, which the importers copy from the
            /// header.
            /// </summary>
            public string OriginalDocument
            {
                get
                {
                    if (Document != null && !string.IsNullOrEmpty(Document.CalypsoDocumentID))
                    {
                        return Document.CalypsoDocumentID;
                    }
                    else
                    {
                        return string.Format("{0} / {1}", WorkStationID, SequenceNumber);
                    }
                }
            }

            /// <summary>
            /// Follows the header so that the two MaxQuantity properties swap for credits; a line
            /// without a header counts as a sale.
            /// </summary>
            public bool IsCredit
            {
                get
                {
                    if (Document != null)
                    {
                        return Document.IsCredit;
                    }
                    return false;
                }
            }
            /// <summary>
            /// Always the "workstation / sequence" text, for example "3 / 1502", even when a
            /// Calypso ID exists.
            /// </summary>
            public string RGTR
            {
                get
                {
                    return string.Format("{0} / {1}", WorkStationID, SequenceNumber);
                }
            }

            /// <summary>
            /// The typed quantity times the current unit price: a typed "2.5" at 4.00 gives 10.00.
            /// Unparsable text counts as 0, so the total is 0.
            /// </summary>
            public decimal SelectedTotal
            {
                get
                {
                    return this.Quantity * this.ActualSalesUnitPrice;
                }
            }

            /// <summary>
            /// Parses the text box with decimal.TryParse in the current culture, so empty or
            /// invalid text yields 0 instead of throwing. The constructors create txtQuantity
            /// through Init, so it is never null here.
            /// </summary>
            public decimal Quantity
            {
                get
                {
                    decimal value;
                    if (decimal.TryParse(txtQuantity.Text, out value))
                    {
                        return value;
                    }
                    return 0;
                }
            }

            /// <summary>
            /// Only the first tax detail counts. The result is 0 when the list is null, is empty,
            /// or the first percent is null. GetTaxLetter groups report lines by this value.
            /// </summary>
            public decimal TaxPercentage
            {
                get
                {
                    if (TaxDetailList != null)
                    {
                        var detail = TaxDetailList.FirstOrDefault();
                        if (detail != null && detail.TaxDetailTypePercent != null)
                        {
                            return (decimal)detail.TaxDetailTypePercent;
                        }
                    }
                    return 0m;
                }
            }

            /// <summary>
            /// Rounds ExtendedAmountBeforeDiscounts / ExtendedDiscountAmount to two places: 100 and
            /// 20 give 5.00. A zero discount amount returns 0 instead of dividing.
            /// </summary>
            public decimal DiscountPercentage
            {
                get
                {
                    if (ExtendedDiscountAmount != 0)
                    {
                        return Math.Round(ExtendedAmountBeforeDiscounts / ExtendedDiscountAmount, 2);
                    }
                    else
                    {
                        return 0m;
                    }
                }
            }

            /// <summary>
            /// For a sale line with 10 sold and 4 recorded, 6 can still be credited and 4 invoiced
            /// (see MaxQuantityCanInvoice); on a credit line the two results swap.
            /// </summary>
            public decimal MaxQuantityCanCredit
            {
                get
                {
                    if (IsCredit)
                    {
                        return QuantityUsed;
                    }
                    return OriginalQuantity - QuantityUsed;
                }
            }

            /// <summary>
            /// Mirror of MaxQuantityCanCredit: the recorded quantity for sales, and the remainder
            /// for credits.
            /// </summary>
            public decimal MaxQuantityCanInvoice
            {
                get
                {
                    if (IsCredit)
                    {
                        return OriginalQuantity - QuantityUsed;
                    }
                    return QuantityUsed;
                }
            }

            /// <summary>
            /// Holds the quantity the user wants to use. The importers fill it with a value
            /// formatted with the configured number of quantity decimals.
            /// </summary>
            public TextBox txtQuantity;
            /// <summary>
            /// Starts hidden with the text "*"; nothing in this file makes it visible.
            /// </summary>
            public Label cvQuantity;

            public CheckBox cbSelected;

            /// <summary>
            /// For warehouse lines, holds distinct entries by TaxDetailID; the other importers put
            /// exactly one entry in it. It stays null when a line is built without an importer,
            /// which TaxPercentage allows for.
            /// </summary>
            public List<cTaxDetail> TaxDetailList;
            /// <summary>
            /// Warehouse price modifiers of this sale, with no two sharing a PriceModifierID; empty
            /// for original MWI lines and null for SGF lines.
            /// </summary>
            public List<cDiscount> DiscountList;
            /// <summary>
            /// Creates the three controls with IDs suffixed by UniqueID. At construction time that
            /// is 0, so the IDs end in "_0" until SetUniqueID renames them. Both constructors call
            /// this before any control is touched.
            /// </summary>
            private void Init()
            {
                cbSelected = new CheckBox();
                cbSelected.ID = "cbSelected_" + UniqueID.ToString();
                cbSelected.ClientIDMode = ClientIDMode.Static;
                cbSelected.CssClass = "cFormGenericCheckBox";

                txtQuantity = new TextBox();
                txtQuantity.ID = "txtQuantity_" + UniqueID.ToString();
                txtQuantity.ClientIDMode = ClientIDMode.Static;
                txtQuantity.CssClass = "cFormGenericTextBox";
                txtQuantity.Attributes["style"] = "text-align:right;";
                txtQuantity.Width = Unit.Pixel(70);


                cvQuantity = new Label();
                cvQuantity.ID = "cvQuantity_" + UniqueID.ToString();
                cvQuantity.ClientIDMode = ClientIDMode.Static;
                cvQuantity.CssClass = "cValidators";
                cvQuantity.Text = "*";
                cvQuantity.Visible = false;

            }

            /// <summary>
            /// Renames all three controls together, so they keep one shared suffix;
            /// cDocumentDetails.Add calls this with its next counter value.
            /// </summary>
            public void SetUniqueID(int uniqueID)
            {
                UniqueID = uniqueID;
                cbSelected.ID = "cbSelected_" + UniqueID.ToString();
                txtQuantity.ID = "txtQuantity_" + UniqueID.ToString();
                cvQuantity.ID = "cvQuantity_" + UniqueID.ToString();
            }

            /// <summary>
            /// Creates the controls at once, so the importers can set txtQuantity and cbSelected
            /// straight after construction.
            /// </summary>
            public cDocumentDetail(cDocumentHeader document)
            {
                Document = document;
                Init();
            }

            /// <summary>
            /// Copies a line's values and deep-copies its tax and discount lists. It gets fresh
            /// controls that take over the checked state and typed text. UniqueID is not taken
            /// over, so the copy's controls end in "_0" until it is added to a cDocumentDetails.
            /// </summary>
            public cDocumentDetail(cDocumentDetail documentDetail)
            {
                Document = documentDetail.Document;
                TransactionID = documentDetail.TransactionID;
                StoreCode = documentDetail.StoreCode;
                WorkStationID = documentDetail.WorkStationID;
                SequenceNumber = documentDetail.SequenceNumber;
                BeginDateTime = documentDetail.BeginDateTime;
                LineNumber = documentDetail.LineNumber;
                SaleID = documentDetail.SaleID;
                ArticleCode = documentDetail.ArticleCode;
                ArticleDescription = documentDetail.ArticleDescription;
                OriginalQuantity = documentDetail.OriginalQuantity;
                QuantityToUse = documentDetail.QuantityToUse;
                QuantityUsed = documentDetail.QuantityUsed;
                RegularSalesUnitPrice = documentDetail.RegularSalesUnitPrice;
                SaleDiscountAmount = documentDetail.SaleDiscountAmount;
                ActualSalesUnitPrice = documentDetail.ActualSalesUnitPrice;

                FRACTION_GOODS = documentDetail.FRACTION_GOODS;
                BulkyItem = documentDetail.BulkyItem;
                FamilyItem = documentDetail.FamilyItem;
                BargainItem = documentDetail.BargainItem;

                SGFDiscountRate = documentDetail.SGFDiscountRate;
                SGFDiscountValue = documentDetail.SGFDiscountValue;
                SGFTaxValue = documentDetail.SGFTaxValue;
                SGFIncidence = documentDetail.SGFIncidence;
                SGFUnitaryPrice = documentDetail.SGFUnitaryPrice;

                ExtendedAmountBeforeDiscounts = documentDetail.ExtendedAmountBeforeDiscounts;
                ExtendedDiscountAmount = documentDetail.ExtendedDiscountAmount;
                ExtendedAmount = documentDetail.ExtendedAmount;
                ExtendedAmountBeforeTax = documentDetail.ExtendedAmountBeforeTax;

                HasEmployeeDiscount = documentDetail.HasEmployeeDiscount;
                HasVoucherDiscount = documentDetail.HasVoucherDiscount;
                HasServiceDiscount = documentDetail.HasServiceDiscount;

                // A null source list stays null instead of becoming empty, so TaxPercentage treats
                // the copy exactly like the source.
                if (documentDetail.TaxDetailList != null)
                {
                    TaxDetailList = new List<cTaxDetail>();
                    foreach (cTaxDetail taxDetail in documentDetail.TaxDetailList)
                    {
                        TaxDetailList.Add(new cTaxDetail()
                        {
                            TaxDetailID = taxDetail.TaxDetailID,
                            TaxDetailTypeID = taxDetail.TaxDetailTypeID,
                            TaxDetailTypePercent = taxDetail.TaxDetailTypePercent,
                            VAT_TYPE = taxDetail.VAT_TYPE
                        });
                    }
                }

                // Discounts are cloned the same way, so editing a copied discount leaves the
                // source line's DiscountList untouched.
                if (documentDetail.DiscountList != null)
                {
                    DiscountList = new List<cDiscount>();
                    foreach (cDiscount discount in documentDetail.DiscountList)
                    {
                        DiscountList.Add(new cDiscount()
                        {
                            CampaignID = discount.CampaignID,
                            DiscountAmount = discount.DiscountAmount,
                            DiscountAmountAction = discount.DiscountAmountAction,
                            PriceDerivationRuleID = discount.PriceDerivationRuleID,
                            PriceModifierID = discount.PriceModifierID,
                            PromotionID = discount.PromotionID,
                            ReasonCode = discount.ReasonCode
                        });
                    }
                }

                // Init replaces the controls, so the checked state and the typed text can only be
                // copied onto the new controls after this call.
                Init();
                cbSelected.Checked = documentDetail.cbSelected.Checked;
                txtQuantity.Text = documentDetail.txtQuantity.Text;
            }
        }

        /// <summary>
        /// List of lines that hands each added line a UniqueID one higher than the last, so the
        /// control IDs on a page stay distinct until Clear restarts the count.
        /// </summary>
        public class cDocumentDetails
        {
            /// <summary>
            /// Replaced by Set and returned as-is by Get, so callers see and change the same list
            /// object.
            /// </summary>
            private List<cDocumentDetail> List = new List<cDocumentDetail>();

            private int lastUniqueID = 0;

            /// <summary>
            /// On a new collection, three Adds give the IDs 1, 2 and 3 and control IDs such as
            /// "cbSelected_1". Adding the same object twice renames its controls and puts it in the
            /// list twice.
            /// </summary>
            public void Add(cDocumentDetail detail)
            {
                lastUniqueID++;
                detail.SetUniqueID(lastUniqueID);
                List.Add(detail);
            }

            /// <summary>
            /// Returns the internal list itself; lines added to it directly skip the UniqueID
            /// numbering.
            /// </summary>
            public List<cDocumentDetail> Get()
            {
                return List;
            }

            /// <summary>
            /// Adopts the caller's list without renumbering and without resetting the counter:
            /// after three Adds and a Set, the next Add gives 4.
            /// </summary>
            public void Set(List<cDocumentDetail> details)
            {
                List = details;
            }

            /// <summary>
            /// Empties whichever list is current (after Set, the caller's own list) and restarts
            /// numbering so the next Add gives 1.
            /// </summary>
            public void Clear()
            {
                List.Clear();
                lastUniqueID = 0;
            }
        }

        /// <summary>
        /// One warehouse PriceModifier row of a sale. The text properties hold "" when the column
        /// was null, because they are filled through ToString on the reader value.
        /// </summary>
        public class cDiscount
        {
            public int PriceModifierID { get; set; }
            public decimal? DiscountAmount { get; set; }
            public string DiscountAmountAction { get; set; }
            public string PromotionID { get; set; }
            public string PriceDerivationRuleID { get; set; }
            public string ReasonCode { get; set; }
            public string CampaignID { get; set; }
        }

        public class cAccumulatedVATValues
        {
            public int RECEIPT_ID { get; set; }
            public int VatType { get; set; }
            public decimal GrossTotal { get; set; }
            public decimal NetTotal { get; set; }
        }

        /// <summary>
        /// Selects which extra filter SearchDocumentsInDataWarehouse adds when no TransactionID is
        /// given.
        /// </summary>
        public enum eDocumentSearchFunction
        {
            SearchClientDocs = 0,
            SearchEmployeeDocs = 1,
            SearchNORVANIXFamily = 2
        }

        /// <summary>
        /// Search criteria in which 0 or empty text means "not filtered".
        /// SearchDocumentsInOriginalMWI can overwrite RG and TR when it resolves a Calypso ID, so
        /// one filter object passed to several searches can change between them.
        /// </summary>
        public class cSearchFilter
        {
            /// <summary>
            /// These defaults leave the range open; SearchDocumentsInStore walks it one calendar
            /// year at a time from FromDate.
            /// </summary>
            public DateTime FromDate = DateTime.MinValue;
            public DateTime ToDate = DateTime.MaxValue;
            public eDocumentSearchFunction SearchFunction;
            /// <summary>
            /// Matched against T.LoyaltyProgramAccountID in family searches; any non-blank text
            /// here also prevents the SGF fallback.
            /// </summary>
            public string NORVANIXFamilyNumber = "";
            public string ArticleCode = "";
            /// <summary>
            /// In warehouse client searches, restricts results to transactions with a CWIDocuments
            /// row for this tax payer; any non-blank text also prevents the SGF fallback.
            /// </summary>
            public string TaxPayerID = "";
            /// <summary>
            /// When RG and TR are both 0, the original MWI search first resolves this ID through
            /// CWIDocuments. In warehouse client searches it becomes an equality filter.
            /// </summary>
            public string CalypsoDocumentID = "";
            /// <summary>
            /// Optional operator code for employee searches; when it is blank, every operator's
            /// employee-discount transactions match.
            /// </summary>
            public string EmployeeCode = "";
            /// <summary>
            /// Register and ticket numbers. A warehouse client search adds a filter only for the
            /// nonzero ones, the original MWI query always compares both, and the SGF fallback
            /// needs both nonzero.
            /// </summary>
            public int RG = 0;
            public int TR = 0;
            /// <summary>
            /// When nonzero, SearchDocuments queries the warehouse for this ID alone, and dates and
            /// every other criterion except the store are ignored.
            /// </summary>
            public long TransactionID = 0;
        }

        /// <summary>
        /// Invoice data read by CheckReceiptInvoice from the SGF invoice tables. The text fields
        /// are the raw column text, and FC_Fecha is formatted as dd-MM-yyyy.
        /// </summary>
        public class cInvoiceHeader
        {
            public long RECEIPT_ID { get; set; }
            public int FACTURA_ID { get; set; }
            public int STORE_NUMBER { get; set; }
            public string TR_Local_Carga { get; set; }
            public string TR_Fecha_Carga { get; set; }
            public string TR_Hora_Carga { get; set; }
            public string TR_Local_Descarga { get; set; }
            public string TR_Fecha_Descarga { get; set; }
            public string TR_Expedicion { get; set; }
            public string TR_Matricula { get; set; }
            public string FC_CNumDocumento { get; set; }
            public string FC_CNombre { get; set; }
            public string FC_CDireccion { get; set; }
            public string FC_CNumPostal { get; set; }
            public string FC_CPoblacion { get; set; }
            public string FC_CProvincia { get; set; }
            public string FC_CPais { get; set; }
            public string FC_CTelefono { get; set; }
            public decimal FC_Unidades { get; set; }
            public decimal FC_Importe { get; set; }
            public decimal FC_Descuento { get; set; }
            public decimal FC_BImponible { get; set; }
            public decimal FC_ImpIVA { get; set; }
            public decimal FC_Total { get; set; }
            public string FC_Fecha { get; set; }
        }
        #endregion

        /// <summary>
        /// Company LINQ to SQL context used for configuration, MWISales balances, stores, tax fees
        /// and report lookups. SynchronizeStores submits its changes through it.
        /// </summary>
        private DorneTia.DorneTiaDataContext CompanyDatabase;
        public DorneTia.GeneralConfiguration generalConfiguration;
        /// <summary>
        /// Null when the company has no MWI configuration row; the connection string helpers
        /// dereference it.
        /// </summary>
        public DorneTia.MWIGeneralConfiguration MWIGeneralConfiguration;
        /// <summary>
        /// Currency whose ID matches the configured LocalCurrencyID, or null. Original MWI headers
        /// copy its CurrencyCode.
        /// </summary>
        public DorneTia.Currency LocalCurrency;
        private cApplicationInfo ApplicationInfo;
        /// <summary>
        /// Built once in the constructor and empty when there is no MWI configuration.
        /// </summary>
        private string DatawarehouseConnectionString = "";
        private string SGFTicketsConnectionString = "";
        /// <summary>
        /// Split point for searches: chunks of days before it go to the original MWI databases, and
        /// chunks from it onward go to the warehouse.
        /// </summary>
        private DateTime DatawarehouseFirstDocumentDate = new DateTime(2016, 01, 25);
        /// <summary>
        /// Compared exactly with PriceModifier.ReasonCode text in the warehouse import and the
        /// employee search.
        /// </summary>
        public const string ReasonCodeForEmployeeDiscount = "Employee_Discount";
        public const string ReasonCodeForVoucherDiscount = "Voucher_Discount";
        public const string ReasonCodeForServiceDiscount = "Dev. Serviço";

        /// <summary>
        /// Keeps the context and application info, then resolves the local currency and MWI
        /// configuration. Single on GeneralConfigurations throws unless exactly one row exists.
        /// SingleOrDefault on MWIGeneralConfigurations gives null for no row and throws for
        /// several.
        /// </summary>
        public BFMWI(ValleBex.ValleBexDataContext Database, DorneTia.DorneTiaDataContext CompanyDatabase, cApplicationInfo ApplicationInfo, DorneTia.GeneralConfiguration generalConfiguration)
        {
            this.CompanyDatabase = CompanyDatabase;
            this.ApplicationInfo = ApplicationInfo;

            // Reads LocalCurrencyID from the company table itself, not from the
            // generalConfiguration argument stored below.
            LocalCurrency = CompanyDatabase.Currencies.Where(c => c.ID == CompanyDatabase.GeneralConfigurations.Single().LocalCurrencyID).FirstOrDefault();

            this.generalConfiguration = generalConfiguration;
            this.MWIGeneralConfiguration = CompanyDatabase.MWIGeneralConfigurations.SingleOrDefault();
            // The connection strings are built only with a configuration, since both helpers read
            // its fields.
            if (this.MWIGeneralConfiguration != null)
            {
                this.DatawarehouseConnectionString = GetDatawarehouseConnectionString();
                this.SGFTicketsConnectionString = GetSGFTicketsConnectionString();
            }
        }

        /// <summary>
        /// Builds one SQL Server connection string. With useDefaultServerConnection, the server,
        /// authentication type, user and password come from the application settings and only
        /// databaseName is taken from the arguments.
        /// </summary>
        private string GetConnectionString(bool useDefaultServerConnection, string serverName, DatabaseTools.eServerAuthenticationType authenticationType, string databaseName, string userName, string userPassword)
        {
            if (useDefaultServerConnection)
            {
                // The authentication type setting is read as text, converted to a byte and cast to
                // the enum, so a non-numeric setting throws here.
                return DatabaseTools.GetDatabaseConnectionString(
                    Global.GetConfigAppSettings("ServerAddress"),
                    databaseName, (DatabaseTools.eServerAuthenticationType)Convert.ToByte(Global.GetConfigAppSettings("ServerAuthenticationType")),
                    Global.GetConfigAppSettings("ServerUsername"),
                    Global.GetConfigAppSettings("ServerPassword"));
            }
            else
            {
                return DatabaseTools.GetDatabaseConnectionString(serverName, databaseName, authenticationType, userName, userPassword);
            }
        }

        /// <summary>
        /// Uses the warehouse settings from the MWI configuration; the stored password is decrypted
        /// on each call.
        /// </summary>
        private string GetDatawarehouseConnectionString()
        {
            return GetConnectionString(
                MWIGeneralConfiguration.DatawarehouseUseDefaultServerConnection,
                MWIGeneralConfiguration.DatawarehouseServerName,
                (DatabaseTools.eServerAuthenticationType)MWIGeneralConfiguration.DatawarehouseServerAuthenticationType,
                MWIGeneralConfiguration.DatawarehouseDatabaseName,
                MWIGeneralConfiguration.DatawarehouseUserName,
                Encryption.GenericDecryptWithKey(MWIGeneralConfiguration.DatawarehousePassword));
        }

        /// <summary>
        /// Public counterpart of the warehouse helper for the SGF tickets database. The constructor
        /// stores its result, and every call decrypts the password again.
        /// </summary>
        public string GetSGFTicketsConnectionString()
        {
            return GetConnectionString(
                MWIGeneralConfiguration.SGFTicketsUseDefaultServerConnection,
                MWIGeneralConfiguration.SGFTicketsServerName,
                (DatabaseTools.eServerAuthenticationType)MWIGeneralConfiguration.SGFTicketsServerAuthenticationType,
                MWIGeneralConfiguration.SGFTicketsDatabaseName,
                MWIGeneralConfiguration.SGFTicketsUserName,
                Encryption.GenericDecryptWithKey(MWIGeneralConfiguration.SGFTicketsPassword));
        }

        /// <summary>
        /// The database name comes from the configured format with the store number as {0}. A
        /// format "Store{0}" with store 7 gives "Store7", and a code like "007" has already lost
        /// its zeros when it was parsed to int.
        /// </summary>
        public string GetOriginalMWIConnectionString(int storeCode)
        {
            return GetConnectionString(
                MWIGeneralConfiguration.OriginalMWIUseDefaultServerConnection,
                MWIGeneralConfiguration.OriginalMWIServerName,
                (DatabaseTools.eServerAuthenticationType)MWIGeneralConfiguration.OriginalMWIServerAuthenticationType,
                string.Format(MWIGeneralConfiguration.OriginalMWIDatabaseNameFormat, storeCode),
                MWIGeneralConfiguration.OriginalMWIUsername,
                Encryption.GenericDecryptWithKey(MWIGeneralConfiguration.OriginalMWIPassword));
        }

        /// <summary>
        /// Result of an import or search step. SearchDocumentsInStore treats anything other than
        /// AllOk as a reason to try the next source, and NotDefined is what the searches return
        /// when nothing new was found.
        /// </summary>
        public enum eImportResult
        {
            NotDefined,
            SelectedStoreDoesntHaveTransactionsForSelectedYear,
            ErrorGettingTransactions,
            ArticleCodeNotFound,
            AllOk
        }

        /// <summary>
        /// Reads the lines of one SGF ticket from its year and store table and keeps the rows whose
        /// rebuilt receipt ID equals the header's TransactionID. It returns AllOk even when no row
        /// matches. Any exception returns ErrorGettingTransactions, and lines added before the
        /// failure stay in documentDetails.
        /// </summary>
        private eImportResult AddDocumentDetailsFromSGFTickets(cDocumentHeader document, ref cDocumentDetails documentDetails)
        {
            long currentReceiptID = 0;
            try
            {
                using (SqlClient.SqlConnection BackupDBConnection = new SqlClient.SqlConnection(SGFTicketsConnectionString))
                {
                    BackupDBConnection.Open();

                    // SGF keeps one table per year and store, named TBO_<year>TICKET_<store
                    // code>. A missing table means that store has no data for the year.
                    if (!DatabaseTools.SQLTableExists(SGFTicketsConnectionString, string.Format("TBO_{0}TICKET_{1}", document.BeginDateTime.Value.Year, document.StoreCode)))
                    {
                        return eImportResult.SelectedStoreDoesntHaveTransactionsForSelectedYear;
                    }

                    // Table names cannot be parameters, so year and store code go into the text.
                    // For a document on day D the window runs after midnight of D-1 and before
                    // midnight of D+1. Rows from D-1 therefore pass, and the receipt ID comparison
                    // below rejects them because their day offset differs.
                    string SQLExpr1 = "SELECT" +
                                      "                                         ShopNumber=@ShopNumber, TK_IdFecha, TK_IdTicket, TK_IdCaja, TK_IdLinea, TK_NumArticulo, " +
                                      "                                        TK_Nombre, TK_Precio, TK_Unidades, TK_PcIVA, TK_ImpIVA, TK_BImponible, TK_PcDescuento, TK_Descuento, TK_Total, TK_Importe" +
                                      "                                        FROM " +
                                      "                                         TBO_" + document.BeginDateTime.Value.Year + "TICKET_" + document.StoreCode + " WHERE" +
                                      "                                            TK_IdTicket=@TR AND TK_IdCaja=@RG AND TK_IdFecha>@FromDate AND TK_IdFecha<@ToDate" +
                                      " ORDER BY TK_IdFecha, TK_IdTicket, TK_IdCaja, TK_IdLinea";

                    Dictionary<string, cAccumulatedVATValues> Prefixes = new Dictionary<string, cAccumulatedVATValues>();

                    SqlClient.SqlCommand SQLCMD = new SqlClient.SqlCommand(SQLExpr1, BackupDBConnection);
                    // @ShopNumber is only echoed back as the ShopNumber column; the filters use
                    // @TR, @RG and the dates.
                    SQLCMD.Parameters.AddWithValue("@ShopNumber", document.BusinessUnitID);
                    SQLCMD.Parameters.AddWithValue("@TR", document.SequenceNumber);
                    SQLCMD.Parameters.AddWithValue("@RG", document.WorkStationID);
                    SQLCMD.Parameters.AddWithValue("@FromDate", document.BeginDateTime.Value.AddDays(-1).Date);
                    SQLCMD.Parameters.AddWithValue("@ToDate", document.BeginDateTime.Value.AddDays(1).Date);

                    using (SqlClient.SqlDataReader Reader = SQLCMD.ExecuteReader())
                    {
                        cTaxDetail taxDetail = null;

                        string ticketID = string.Empty;
                        string cashDeskID = string.Empty;
                        DateTime fecha = default(DateTime);
                        string lineID = string.Empty;

                        while (Reader.Read())
                        {
                            ticketID = Reader["TK_IdTicket"].ToString();
                            cashDeskID = Reader["TK_IdCaja"].ToString();
                            fecha = Convert.ToDateTime(Reader["TK_IdFecha"]).Date;
                            lineID = Reader["TK_IdLinea"].ToString();

                            // The receipt ID must be rebuilt exactly as
                            // SearchDocumentsInSGFTickets built the header's TransactionID.
                            // Convert.ToInt32 turns the padded BusinessUnitID "007" back into 7,
                            // which gives the same digits as the raw store code used there.
                            currentReceiptID = GenerateReceiptID(Convert.ToInt32(document.BusinessUnitID), ticketID, cashDeskID, fecha);
                            if (document.TransactionID == currentReceiptID)
                            {
                                cDocumentDetail newDocumentDetail = new cDocumentDetail(document);
                                newDocumentDetail.StoreCode = document.StoreCode;
                                // The line key adds TK_IdLinea to the receipt digits, so it stays
                                // distinct within the ticket and matches MWISales rows written for
                                // this line.
                                newDocumentDetail.SaleID = GenerateSaleID(Convert.ToInt32(document.BusinessUnitID), ticketID, cashDeskID, fecha, lineID);
                                newDocumentDetail.WorkStationID = document.WorkStationID;
                                newDocumentDetail.SequenceNumber = document.SequenceNumber;
                                newDocumentDetail.BeginDateTime = document.BeginDateTime;
                                newDocumentDetail.TaxDetailList = new List<cTaxDetail>();
                                newDocumentDetail.TransactionID = document.TransactionID;
                                newDocumentDetail.RegularSalesUnitPrice = Convert.ToDecimal(Reader["TK_Precio"]);
                                newDocumentDetail.SaleDiscountAmount = 0;
                                newDocumentDetail.ActualSalesUnitPrice = Convert.ToDecimal(Reader["TK_Precio"]);
                                newDocumentDetail.OriginalQuantity = Convert.ToDecimal(Reader["TK_Unidades"]);
                                // The text box starts with the full original quantity, formatted
                                // with the configured number of quantity decimals.
                                newDocumentDetail.txtQuantity.Text = newDocumentDetail.OriginalQuantity.ToString(Global.GetValueStringFormat(generalConfiguration.QuantityNumberOfDecimals, false));

                                // The balance already recorded for this line; with no MWISales row
                                // it is 0.
                                newDocumentDetail.QuantityUsed = CompanyDatabase.MWISales.Where(ms => ms.SaleID == newDocumentDetail.SaleID && ms.TransactionID == newDocumentDetail.TransactionID && ms.Source == (byte)eMWIDocumentSource.SGFTickets).FirstOrDefault()?.QuantityBalance ?? 0;
                                // The remainder still usable: 5 sold with 2 recorded leaves 3.
                                newDocumentDetail.QuantityToUse = newDocumentDetail.OriginalQuantity - newDocumentDetail.QuantityUsed;

                                newDocumentDetail.ArticleCode = Reader["TK_NumArticulo"].ToString();
                                newDocumentDetail.ArticleDescription = Reader["TK_Nombre"].ToString();
                                // Null SGF values become 0 rather than stopping the import.
                                newDocumentDetail.SGFTaxValue = (Reader["TK_ImpIVA"] == DBNull.Value ? 0 : Convert.ToDecimal(Reader["TK_ImpIVA"]));
                                newDocumentDetail.SGFUnitaryPrice = (Reader["TK_Precio"] == DBNull.Value ? 0 : Convert.ToDecimal(Reader["TK_Precio"]));
                                newDocumentDetail.SGFIncidence = (Reader["TK_BImponible"] == DBNull.Value ? 0 : Convert.ToDecimal(Reader["TK_BImponible"]));
                                newDocumentDetail.SGFDiscountRate = (Reader["TK_PcDescuento"] == DBNull.Value ? 0 : Convert.ToDecimal(Reader["TK_PcDescuento"]));
                                newDocumentDetail.SGFDiscountValue = (Reader["TK_Descuento"] == DBNull.Value ? 0 : Convert.ToDecimal(Reader["TK_Descuento"]));
                                newDocumentDetail.LineNumber = Convert.ToInt32(Reader["TK_IdLinea"]);
                                newDocumentDetail.cbSelected.Checked = true;
                                newDocumentDetail.ExtendedAmount = Convert.ToDecimal(Reader["TK_Total"]);
                                newDocumentDetail.ExtendedAmountBeforeTax = Convert.ToDecimal(Reader["TK_BImponible"]);

                                taxDetail = new cTaxDetail();
                                taxDetail.TaxDetailTypePercent = (Reader["TK_PcIVA"] == DBNull.Value ? 0 : Convert.ToDecimal(Reader["TK_PcIVA"]));
                                // The rate's digits become the VAT type: 23 formats as "23.00" and
                                // gives 2300, while 6 formats as "06.00" and gives 600. Both
                                // separators are stripped, so the result does not depend on the
                                // culture's decimal mark.
                                taxDetail.VAT_TYPE = Convert.ToInt32(string.Format("{0:00.00}", Reader["TK_PcIVA"]).Replace(".", "").Replace(",", ""));
                                newDocumentDetail.TaxDetailList.Add(taxDetail);

                                // Add gives the line its UniqueID and renames its controls.
                                documentDetails.Add(newDocumentDetail);
                            }

                        }
                    }
                }
            }
            catch
            {
                return eImportResult.ErrorGettingTransactions;
            }

            return eImportResult.AllOk;
        }

        /// <summary>
        /// Reads the article lines of one receipt from the store's original MWI database, fills
        /// prices, quantities and tax amounts, and matches each line to its MWISales balance. Any
        /// exception gives ErrorGettingTransactions, and lines added before it stay in
        /// documentDetails.
        /// </summary>
        private eImportResult AddDocumentDetailsFromOriginalMWI(cDocumentHeader document, ref cDocumentDetails documentDetails)
        {
            eImportResult result = eImportResult.NotDefined;

            try
            {
                var storeCode = 0;
                // A non-numeric store code leaves 0, which then goes into the database name
                // format.
                int.TryParse(document.StoreCode, out storeCode);
                using (SqlClient.SqlConnection backupDBConnection = new SqlClient.SqlConnection(GetOriginalMWIConnectionString(storeCode)))
                {
                    backupDBConnection.Open();

                    // Counts the receipt's rows with DISCOUNT_TYPE 1. Any count above zero marks
                    // every line of the receipt below.
                    const string SQLExpressionClientDiscounts =
                            @"SELECT COUNT(*)
                              FROM PBC_DISCOUNT
                              WHERE DISCOUNT_TYPE=1
                                AND W_ReceiptID = @TransactionID";
                    var sqlCommand = new SqlClient.SqlCommand(SQLExpressionClientDiscounts, backupDBConnection) { CommandTimeout = 240 };
                    sqlCommand.Parameters.AddWithValue("@TransactionID", document.TransactionID);
                    // COUNT(*) comes back from SQL Server as an int, so the unboxing cast works.
                    bool hasClientDiscount = (int)sqlCommand.ExecuteScalar() > 0;

                    const string SQLExpression = @" SELECT   LINE_NO,   ADSC,   ART_NO,   QTY_SOLD,   TAX_VALUE,   INCIDENCE,   UNITARY_PRICE,   DISCOUNT_RATE,   DISCOUNT_VALUE,   TAX_RATE,   PRICE_ON_TICKET,   W_QuantityBalance,   VAT_TYPE,   BULKY_ITEM,   FAMILY_ITEM,   BARGAIN FROM   PBC_ARTICLE  WHERE   W_ReceiptID = @TransactionID ORDER BY   LINE_NO";
                    var sqlCommandArticles = new SqlClient.SqlCommand(SQLExpression, backupDBConnection) { CommandTimeout = 240 };
                    sqlCommandArticles.Parameters.AddWithValue("@TransactionID", document.TransactionID);
                    using (SqlClient.SqlDataReader reader = sqlCommandArticles.ExecuteReader())
                    {

                        while (reader.Read())
                        {
                            // The unit price prefers UNITARY_PRICE. Otherwise it divides the
                            // ticket amount by the quantity: 12.00 for 3 gives 4.00. A zero or
                            // missing quantity leaves 0 instead of dividing.
                            decimal salesUnitPrice = 0;
                            if (reader["UNITARY_PRICE"] != DBNull.Value)
                            {
                                salesUnitPrice = Convert.ToDecimal(reader["UNITARY_PRICE"]);
                            }
                            else if (reader["QTY_SOLD"] != DBNull.Value && Convert.ToDecimal(reader["QTY_SOLD"]) != 0 && reader["PRICE_ON_TICKET"] != DBNull.Value)
                            {
                                salesUnitPrice = Convert.ToDecimal(reader["PRICE_ON_TICKET"]) / Convert.ToDecimal(reader["QTY_SOLD"]);
                            }

                            decimal discountAmount = (reader["DISCOUNT_VALUE"] != DBNull.Value ? Convert.ToDecimal(reader["DISCOUNT_VALUE"]) : 0);

                            cDocumentDetail documentDetail = new cDocumentDetail(document);
                            documentDetail.StoreCode = document.StoreCode;
                            documentDetail.WorkStationID = document.WorkStationID;
                            documentDetail.SequenceNumber = document.SequenceNumber;
                            documentDetail.BeginDateTime = document.BeginDateTime;
                            documentDetail.TaxDetailList = new List<cTaxDetail>();
                            documentDetail.DiscountList = new List<cDiscount>();
                            documentDetail.TransactionID = document.TransactionID;
                            // LINE_NO serves as the SaleID, so the MWISales match below is per
                            // receipt line.
                            documentDetail.SaleID = Convert.ToInt64(reader["LINE_NO"]);
                            documentDetail.LineNumber = reader["LINE_NO"] == DBNull.Value ? null : Convert.ToInt32(reader["LINE_NO"]);
                            // Quantities and amounts are stored without sign; the header's
                            // IsCredit carries it.
                            documentDetail.OriginalQuantity = Math.Abs(reader["QTY_SOLD"] != DBNull.Value ? Convert.ToDecimal(reader["QTY_SOLD"]) : 0);

                            var mwiSale = CompanyDatabase.MWISales.Where(ms => ms.SaleID == documentDetail.SaleID && ms.TransactionID == documentDetail.TransactionID && ms.Source == (byte)eMWIDocumentSource.OriginalMWI).FirstOrDefault();
                            // The recorded balance is made absolute too, so the subtraction below
                            // works the same for credits.
                            documentDetail.QuantityUsed = Math.Abs(mwiSale?.QuantityBalance ?? 0);
                            documentDetail.QuantityToUse = documentDetail.OriginalQuantity - documentDetail.QuantityUsed;
                            // The box shows the remainder, and the line starts selected only when
                            // something remains: 4 sold with 4 recorded shows 0, unchecked.
                            documentDetail.txtQuantity.Text = documentDetail.QuantityToUse.ToString(Global.GetValueStringFormat(generalConfiguration.QuantityNumberOfDecimals, false));
                            documentDetail.cbSelected.Checked = documentDetail.QuantityToUse != 0;
                            documentDetail.RegularSalesUnitPrice = Math.Abs(salesUnitPrice);
                            documentDetail.SaleDiscountAmount = Math.Abs(discountAmount);
                            documentDetail.ActualSalesUnitPrice = Math.Abs(salesUnitPrice);
                            // Null flags stay null instead of becoming false.
                            documentDetail.BulkyItem = reader["BULKY_ITEM"] == DBNull.Value ? null : Convert.ToBoolean(reader["BULKY_ITEM"]);
                            documentDetail.FamilyItem = reader["FAMILY_ITEM"] == DBNull.Value ? null : Convert.ToBoolean(reader["FAMILY_ITEM"]);
                            documentDetail.BargainItem = reader["BARGAIN"] == DBNull.Value ? null : Convert.ToBoolean(reader["BARGAIN"]);

                            documentDetail.ArticleCode = reader["ART_NO"].ToString();
                            documentDetail.ArticleDescription = reader["ADSC"].ToString();
                            documentDetail.ExtendedAmount = Math.Abs(reader["PRICE_ON_TICKET"] != DBNull.Value ? Convert.ToDecimal(reader["PRICE_ON_TICKET"]) : 0);
                            documentDetail.ExtendedDiscountAmount = 0;

                            documentDetail.HasEmployeeDiscount = hasClientDiscount;

                            if (hasClientDiscount)
                            {
                                // With a client discount, the before-discount amount is
                                // ExtendedAmount / 0.85, so 17.00 gives 20.00. Without one it
                                // stays 0.
                                documentDetail.ExtendedAmountBeforeDiscounts = documentDetail.ExtendedAmount / 0.85m;
                            }

                            decimal taxPercentage = 0;
                            // A null VAT_TYPE counts as type 0; a value above 255 makes
                            // Convert.ToByte throw, which ends the import with an error.
                            byte valType = reader["VAT_TYPE"] != DBNull.Value ? Convert.ToByte(reader["VAT_TYPE"]) : (byte)0;
                            string taxFeeCode = "IVA";

                            if (reader["TAX_VALUE"] == DBNull.Value)
                            {
                                // case when we have the VAT_Type but the TAX_VALUE is NULL
                                var info = document.DocumentTaxInfo.SingleOrDefault(ti => ti.Type == valType);
                                if (info != null)
                                {
                                    taxPercentage = info.Percentage;
                                    taxFeeCode = info.TaxFeeCode;
                                }
                            }

                            // The net part is worked back from the gross: 12.30 at 23% gives 12.30
                            // / 1.23 = 10.00 and a tax of 2.30. When TAX_VALUE was not null the
                            // percentage is still 0 here, so TaxableAmount equals ExtendedAmount
                            // and TaxAmount is 0.
                            documentDetail.TaxableAmount = documentDetail.ExtendedAmount / (1m + taxPercentage / 100);
                            documentDetail.ExtendedAmountBeforeTax = documentDetail.TaxableAmount;
                            documentDetail.TaxAmount = documentDetail.ExtendedAmount - documentDetail.TaxableAmount;
                            documentDetail.TaxFeeCode = taxFeeCode;

                            var taxDetail = new cTaxDetail();
                            taxDetail.VAT_TYPE = valType;
                            taxDetail.TaxDetailTypePercent = taxPercentage;

                            // Replaces the empty list created above with the single rate for this
                            // line.
                            documentDetail.TaxDetailList = new List<cTaxDetail>() { taxDetail };

                            documentDetails.Add(documentDetail);
                        }
                    }
                }

                // Reached only when every row was read without an exception.
                result = eImportResult.AllOk;
            }
            catch (Exception ex)
            {
                result = eImportResult.ErrorGettingTransactions;
            }


            return result;
        }

        /// <summary>
        /// Reads the lines of one warehouse transaction. The LEFT JOINs return one row per
        /// combination of sale, price modifier and tax detail. The loop therefore builds one line
        /// per sale and attaches each distinct tax detail and discount to it. Any exception gives
        /// ErrorGettingTransactions with the lines added so far kept.
        /// </summary>
        private eImportResult AddDocumentDetailsFromDataWarehouse(cDocumentHeader document, ref cDocumentDetails documentDetails)
        {
            // Despite its name, holds the SaleID of the line being built.
            long currentReceiptID = 0;
            // IDs seen on the previous row; a new tax detail or discount object is made only when
            // the ID changes.
            int LastTaxDetailID = 0;
            int LastPriceModifierID = 0;
            try
            {
                using (SqlClient.SqlConnection DatawarehouseConnection = new SqlClient.SqlConnection(DatawarehouseConnectionString))
                {
                    DatawarehouseConnection.Open();

                    // Only sale-level tax details are joined (SaleID set, TransactionID null). The
                    // loop starts a new line whenever SaleID differs from the previous row's, so
                    // all rows of one sale must come one after another.
                    string SQLExpr1 =
                        @"
                        SELECT 
	                        S.ID AS SaleID, S.Quantity, S.ActualSalesUnitPrice, S.ExtendedAmountBeforeDiscounts, S.ExtendedAmount, S.SequenceNumber AS SaleSequenceNumber,
	                        S.ExtendedAmountBeforeTax, S.SpecialOrderNumber, S.BulkyItem, S.FamilyItem, S.BargainItem, A.ID AS ArticleID, A.Code AS ArticleCode, 
	                        ISNULL(ISNULL(A.Description_PT, A.POSDescription), a.Description_EN) AS ArticleDescription, TaxDetail.ID as TaxDetailID, TaxDetail.TaxDetailTypeID, 
	                        TDT.[Percent] as TaxDetailTypePercent, PM.ID AS PriceModifierID, PM.Amount AS DiscountAmount, PM.[Action] AS DiscountAmountAction, PM.PromotionID, 
	                        PM.PriceDerivationRuleID, PM.ReasonCode, PM.CampaignID, S.ExtendedDiscountAmount, s.RegularSalesUnitPrice,  S.DiscountAmount as SaleDiscountAmount,
                            S.UnitOfMeasuresCode, S.TaxAmount, S.TaxableAmount, S.ExtendedAmountBeforeTax, TaxDetail.TaxType as TaxDetailTaxType
                        FROM [Transaction] AS T
                        INNER JOIN [Sale] AS S ON T.ID = S.TransactionID
                        INNER JOIN [Article] AS A ON S.ArticleID = A.ID
                        LEFT OUTER JOIN [Operator] AS OP ON T.OperatorID = OP.ID
                        LEFT OUTER JOIN [PriceModifier] AS PM ON S.ID = PM.SaleID
                        LEFT OUTER JOIN [TaxDetail] as TaxDetail on S.ID = TaxDetail.SaleID and TaxDetail.SaleID IS NOT NULL AND TaxDetail.TransactionID IS NULL
                        LEFT OUTER JOIN [TaxDetailType] AS TDT ON TaxDetail.TaxDetailTypeID = TDT.ID
                        WHERE T.ID = @TransactionID
                    ";

                    SqlClient.SqlCommand SQLCMD = new SqlClient.SqlCommand(SQLExpr1, DatawarehouseConnection) { CommandTimeout = 240 };
                    SQLCMD.Parameters.AddWithValue("@TransactionID", document.TransactionID);
                    using (SqlClient.SqlDataReader Reader = SQLCMD.ExecuteReader())
                    {

                        cDocumentDetail documentDetail = null;
                        cTaxDetail taxDetail = null;
                        cDiscount discount = null;
                        bool InsertDocumentDetail;

                        while (Reader.Read())
                        {
                            InsertDocumentDetail = false;
                            // A row whose SaleID differs from the previous one starts a new line;
                            // rows with a null SaleID never start one.
                            if (Reader["SaleID"] != DBNull.Value && currentReceiptID != Convert.ToInt64(Reader["SaleID"]))
                            {
                                InsertDocumentDetail = true;
                                currentReceiptID = Convert.ToInt64(Reader["SaleID"]);
                                // Clears the previous sale's tax detail and discount so they can't
                                // be attached to this sale.
                                taxDetail = null;
                                discount = null;

                                documentDetail = new cDocumentDetail(document);
                                documentDetail.StoreCode = document.StoreCode;
                                documentDetail.WorkStationID = document.WorkStationID;
                                documentDetail.SequenceNumber = document.SequenceNumber;
                                documentDetail.BeginDateTime = document.BeginDateTime;
                                documentDetail.TaxDetailList = new List<cTaxDetail>();
                                documentDetail.DiscountList = new List<cDiscount>();
                                documentDetail.TransactionID = document.TransactionID;
                                documentDetail.SaleID = currentReceiptID;
                                documentDetail.LineNumber = Reader["SaleSequenceNumber"] == DBNull.Value ? null : Convert.ToInt32(Reader["SaleSequenceNumber"]);
                                documentDetail.OriginalQuantity = Math.Abs(Reader["Quantity"] != DBNull.Value ? Convert.ToDecimal(Reader["Quantity"]) : 0);

                                // Balance already recorded for this sale in MWISales, made
                                // absolute like the quantity.
                                var mwiSale = CompanyDatabase.MWISales.Where(ms => ms.SaleID == documentDetail.SaleID && ms.TransactionID == documentDetail.TransactionID && ms.Source == (byte)eMWIDocumentSource.Datawarehouse).FirstOrDefault();
                                documentDetail.QuantityUsed = Math.Abs(mwiSale?.QuantityBalance ?? 0);
                                documentDetail.QuantityToUse = documentDetail.OriginalQuantity - documentDetail.QuantityUsed;
                                documentDetail.txtQuantity.Text = documentDetail.QuantityToUse.ToString(Global.GetValueStringFormat(generalConfiguration.QuantityNumberOfDecimals, false));
                                // Every amount is made absolute; the header's IsCredit keeps the
                                // sign.
                                documentDetail.RegularSalesUnitPrice = Math.Abs(Reader["RegularSalesUnitPrice"] != DBNull.Value ? Convert.ToDecimal(Reader["RegularSalesUnitPrice"]) : 0);
                                documentDetail.SaleDiscountAmount = Math.Abs(Reader["SaleDiscountAmount"] != DBNull.Value ? Convert.ToDecimal(Reader["SaleDiscountAmount"]) : 0);
                                documentDetail.ActualSalesUnitPrice = Math.Abs(Reader["ActualSalesUnitPrice"] != DBNull.Value ? Convert.ToDecimal(Reader["ActualSalesUnitPrice"]) : 0);

                                documentDetail.ExtendedAmount = Math.Abs(Reader["ExtendedAmount"] != DBNull.Value ? Convert.ToDecimal(Reader["ExtendedAmount"]) : 0);
                                documentDetail.ExtendedAmountBeforeTax = Math.Abs(Reader["ExtendedAmountBeforeTax"] != DBNull.Value ? Convert.ToDecimal(Reader["ExtendedAmountBeforeTax"]) : 0);

                                documentDetail.BulkyItem = Reader["BulkyItem"] == DBNull.Value ? null : Convert.ToBoolean(Reader["BulkyItem"]);
                                documentDetail.FamilyItem = Reader["FamilyItem"] == DBNull.Value ? null : Convert.ToBoolean(Reader["FamilyItem"]);
                                documentDetail.BargainItem = Reader["BargainItem"] == DBNull.Value ? null : Convert.ToBoolean(Reader["BargainItem"]);

                                documentDetail.ArticleCode = Reader["ArticleCode"].ToString();
                                documentDetail.ArticleDescription = Reader["ArticleDescription"].ToString();
                                documentDetail.UnitOfMeasuresCode = Reader["UnitOfMeasuresCode"].ToString();
                                documentDetail.TaxAmount = Math.Abs(Reader["TaxAmount"] != DBNull.Value ? Convert.ToDecimal(Reader["TaxAmount"]) : 0);
                                documentDetail.TaxableAmount = Math.Abs(Reader["TaxableAmount"] != DBNull.Value ? Convert.ToDecimal(Reader["TaxableAmount"]) : 0);
                                // The warehouse code "VAT" becomes "IVA", the code the original
                                // MWI importer uses by default, so GetTaxLetter and the report
                                // show one label.
                                documentDetail.TaxFeeCode = Reader["TaxDetailTaxType"].ToString();
                                if (documentDetail.TaxFeeCode == "VAT")
                                {
                                    documentDetail.TaxFeeCode = "IVA";
                                }

                                // Preselected only when some quantity remains.
                                documentDetail.cbSelected.Checked = documentDetail.QuantityToUse != 0;

                                // Only the first row of a sale sets these flags. If a sale has
                                // several price modifiers, the reason codes on its later rows
                                // don't change them.
                                if (Reader["ReasonCode"] != DBNull.Value)
                                {
                                    documentDetail.HasEmployeeDiscount = Reader["ReasonCode"].ToString() == ReasonCodeForEmployeeDiscount;
                                    documentDetail.HasVoucherDiscount = Reader["ReasonCode"].ToString() == ReasonCodeForVoucherDiscount;
                                    documentDetail.HasServiceDiscount = Reader["ReasonCode"].ToString() == ReasonCodeForServiceDiscount;
                                }
                            }

                            //If I have TaxDetail Information for the current Sale, insert it
                            if (Reader["TaxDetailID"] != DBNull.Value && LastTaxDetailID != Convert.ToInt32(Reader["TaxDetailID"]))
                            {
                                LastTaxDetailID = Convert.ToInt32(Reader["TaxDetailID"]);

                                taxDetail = new cTaxDetail();
                                taxDetail.TaxDetailID = Convert.ToInt32(Reader["TaxDetailID"]);
                                // TaxDetailTypeID is converted without a null check, so a tax
                                // detail without a type throws and ends the import.
                                taxDetail.TaxDetailTypeID = Convert.ToInt32(Reader["TaxDetailTypeID"]);
                                taxDetail.TaxDetailTypePercent = Reader["TaxDetailTypePercent"] == DBNull.Value ? null : Convert.ToDecimal(Reader["TaxDetailTypePercent"]);
                            }

                            //Se tiver informação do modificador de preço para esta venda, inserir.
                            if (Reader["PriceModifierID"] != DBNull.Value && LastPriceModifierID != Convert.ToInt32(Reader["PriceModifierID"]))
                            {
                                LastPriceModifierID = Convert.ToInt32(Reader["PriceModifierID"]);

                                discount = new cDiscount();
                                discount.PriceModifierID = Convert.ToInt32(Reader["PriceModifierID"]);
                                discount.DiscountAmount = Reader["DiscountAmount"] == DBNull.Value ? null : Convert.ToDecimal(Reader["DiscountAmount"]);
                                discount.DiscountAmountAction = Reader["DiscountAmountAction"].ToString();
                                discount.PromotionID = Reader["PromotionID"].ToString();
                                discount.PriceDerivationRuleID = Reader["PriceDerivationRuleID"].ToString();
                                discount.ReasonCode = Reader["ReasonCode"].ToString();
                                discount.CampaignID = Reader["CampaignID"].ToString();
                            }

                            // Within one sale, discount can still hold the object from an earlier
                            // row; the PriceModifierID check keeps it from being added twice.
                            if (discount != null)
                            {
                                if (!documentDetail.DiscountList.Where(d => d.PriceModifierID == LastPriceModifierID).Any())
                                {
                                    documentDetail.DiscountList.Add(discount);
                                }
                            }

                            //se existir TaxDetail para a venda corrente e ainda não tiver sido inserido, inserir.
                            if (taxDetail != null)
                            {
                                // The same guard for tax details, keyed by LastTaxDetailID.
                                if (!documentDetail.TaxDetailList.Where(td => td.TaxDetailID == LastTaxDetailID).Any())
                                {
                                    documentDetail.TaxDetailList.Add(taxDetail);
                                }
                            }

                            // The line is added once, on its sale's first row. Later rows of the
                            // same sale extend the same object, which is already in the
                            // collection.
                            if (InsertDocumentDetail)
                            {
                                documentDetails.Add(documentDetail);
                            }
                        }
                    }
                }
            }
            catch
            {
                return eImportResult.ErrorGettingTransactions;
            }
            return eImportResult.AllOk;
        }

        /// <summary>
        /// Joins the decimal digits of store, ticket, till and the number of days from a fixed
        /// start date, then parses them as a long. Store 7, ticket "1502", till "3" and a 6000-day
        /// offset give "7150236000". Text that is not digits or needs more than 19 digits makes
        /// TryParse fail and returns 0.
        /// </summary>
        public static long GenerateReceiptID(int StoreCode, string IdTicket, string IdCaja, DateTime IdFecha)
        {
            DateTime StartDate = new DateTime(2000, 01, 01);
            string ReceiptGroup = StoreCode.ToString() + IdTicket + IdCaja + (IdFecha - StartDate).Days.ToString();
            long receiptID = 0;
            long.TryParse(ReceiptGroup, out receiptID);
            return receiptID;
        }

        /// <summary>
        /// Same digits as GenerateReceiptID with the line number appended: line "4" turns
        /// "7150236000" into 71502360004. Overflow or non-digit text gives 0.
        /// </summary>
        public long GenerateSaleID(int StoreCode, string IdTicket, string IdCaja, DateTime IdFecha, string IdLinea)
        {
            DateTime StartDate = new DateTime(2000, 01, 01);
            string ReceiptGroup = StoreCode.ToString() + IdTicket + IdCaja + (IdFecha - StartDate).Days.ToString() + IdLinea;
            long receiptID = 0;
            long.TryParse(ReceiptGroup, out receiptID);
            return receiptID;
        }

        /// <summary>
        /// Imports documents in list order and stops at the first result that is not AllOk. Lines
        /// from earlier documents, and any partial lines of the failing one, stay in sales. An
        /// empty list returns AllOk.
        /// </summary>
        public eImportResult AddDetailsFromDocuments(List<cDocumentHeader> documents, ref cDocumentDetails sales)
        {
            eImportResult result = eImportResult.AllOk;

            foreach (cDocumentHeader currentDocument in documents)
            {
                result = AddDetailsFromDocument(currentDocument, ref sales);

                if (result != eImportResult.AllOk)
                {
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// Any Source other than SGFTickets or OriginalMWI goes to the warehouse importer.
        /// </summary>
        public eImportResult AddDetailsFromDocument(cDocumentHeader document, ref cDocumentDetails sales)
        {
            eImportResult result = eImportResult.AllOk;

            if (document.Source == eMWIDocumentSource.SGFTickets)
            {
                result = AddDocumentDetailsFromSGFTickets(document, ref sales);
            }
            else if (document.Source == eMWIDocumentSource.OriginalMWI)
            {
                result = AddDocumentDetailsFromOriginalMWI(document, ref sales);
            }
            else
            {
                result = AddDocumentDetailsFromDataWarehouse(document, ref sales);
            }

            return result;
        }

        /// <summary>
        /// Active stores linked to the user, ordered by their code text, so "10" sorts before "9".
        /// </summary>
        public List<DorneTia.Store> GetAvailableStores(int userAccountID)
        {
            return (from uas in CompanyDatabase.UserAccountStores
                    join s in CompanyDatabase.Stores on uas.StoreID equals s.ID
                    where s.IsActive && uas.UserAccountID == userAccountID
                    orderby s.Code
                    select s).ToList();
        }

        /// <summary>
        /// Searches each store the user may see without the SGF fallback. One filter object serves
        /// every store, so RG and TR filled in for one store by a Calypso lookup stay set for the
        /// stores after it.
        /// </summary>
        public void SearchDocumentsInAllStores(int userAccountID, cSearchFilter searchFilter, ref List<cDocumentHeader> DocumentList)
        {
            List<DorneTia.Store> stores = GetAvailableStores(userAccountID);

            foreach (DorneTia.Store store in stores)
            {
                SearchDocumentsInStore(store.Code, searchFilter, ref DocumentList, false);
            }
        }

        /// <summary>
        /// Store code "0" searches every active store in the company, not just the user's. A
        /// nonzero TransactionID in a single-store search goes straight to the warehouse; the dates
        /// passed there are unused by that query.
        /// </summary>
        public void SearchDocuments(string storeCode, cSearchFilter searchFilter, ref List<cDocumentHeader> DocumentList)
        {
            if (storeCode == "0")
            {
                foreach (DorneTia.Store store in CompanyDatabase.Stores.Where(s => s.IsActive))
                {
                    SearchDocumentsInStore(store.Code, searchFilter, ref DocumentList, false);
                }
            }
            else
            {
                if (searchFilter.TransactionID != 0)
                {
                    SearchDocumentsInDataWarehouse(storeCode, DateTime.MinValue, DateTime.MinValue, searchFilter, ref DocumentList);
                }
                else
                {
                    SearchDocumentsInStore(storeCode, searchFilter, ref DocumentList, true);
                }
            }
        }

        /// <summary>
        /// On equal dates date2 is returned, which gives the same value.
        /// </summary>
        DateTime MinDate(DateTime date1, DateTime date2)
        {
            if (date1 < date2)
            {
                return date1;
            }
            return date2;
        }

        /// <summary>
        /// Walks the range one calendar year at a time, so no chunk crosses a year boundary. That
        /// matters because SGF tables are per year. A range from a day in November to a day in
        /// February of the next year runs two chunks: to December 31, then from January 1.
        /// </summary>
        private void SearchDocumentsInStore(string storeCode, cSearchFilter searchFilter, ref List<cDocumentHeader> DocumentList, bool searchSGFTickets)
        {
            DateTime currentFromDate = searchFilter.FromDate.Date;
            while (currentFromDate <= searchFilter.ToDate.Date)
            {
                DateTime currentToDate = MinDate(searchFilter.ToDate.Date, new DateTime(currentFromDate.Year, 12, 31));

                eImportResult result = eImportResult.NotDefined;

                // A chunk starting before the warehouse start date is cut to end the day before
                // it, so the next chunk starts exactly on that date and goes to the warehouse.
                if (currentFromDate < DatawarehouseFirstDocumentDate)
                {
                    currentToDate = MinDate(currentToDate, DatawarehouseFirstDocumentDate.AddDays(-1));
                    result = SearchDocumentsInOriginalMWI(storeCode, currentFromDate, currentToDate, searchFilter, ref DocumentList);
                }

                // The warehouse is tried only when original MWI gave no AllOk and the chunk starts
                // on or after the start date. Chunks before that date never reach it, and their
                // result falls through to the SGF check.
                if (result != eImportResult.AllOk)
                {
                    if (currentFromDate >= DatawarehouseFirstDocumentDate)
                    {
                        result = SearchDocumentsInDataWarehouse(storeCode, currentFromDate, currentToDate, searchFilter, ref DocumentList);
                    }
                }

                // SGF tickets are searched only as a last resort in single-store client searches
                // that give both RG and TR and no family number or tax payer ID.
                if ((result != eImportResult.AllOk) && searchSGFTickets && searchFilter.SearchFunction == eDocumentSearchFunction.SearchClientDocs && searchFilter.RG != 0 && searchFilter.TR != 0 && string.IsNullOrWhiteSpace(searchFilter.NORVANIXFamilyNumber) && string.IsNullOrWhiteSpace(searchFilter.TaxPayerID))
                {
                    SearchDocumentsInSGFTickets(storeCode, currentFromDate, currentToDate, searchFilter, ref DocumentList);
                }

                // The next chunk starts the day after this one ended, so no day is searched twice.
                currentFromDate = currentToDate.AddDays(1);
            }
        }

        /// <summary>
        /// Finds receipts in one store's original MWI database by register and ticket. With only a
        /// Calypso ID it first resolves RG, TR and the day through CWIDocuments. The headers it
        /// reads get VAT totals and tax rates from PBC_VAT, then the Calypso ID, tax payer and
        /// identification from CWIDocuments. AllOk means at least one receipt was read and neither
        /// later step failed.
        /// </summary>
        private eImportResult SearchDocumentsInOriginalMWI(string StoreCode, DateTime FromDate, DateTime ToDate, cSearchFilter searchFilter, ref List<cDocumentHeader> DocumentList)
        {
            eImportResult result = eImportResult.NotDefined;

            // The Calypso lookup runs only when no register or ticket number was given.
            if (searchFilter.TR == 0 && searchFilter.RG == 0 && !string.IsNullOrEmpty(searchFilter.CalypsoDocumentID))
            {
                try
                {
                    using (SqlClient.SqlConnection DWConnection = new SqlClient.SqlConnection(DatawarehouseConnectionString))
                    {
                        DWConnection.Open();

                        string SQLExpr1 =
                            " SELECT   BusinessDayDate,   WorkstationID,   SequenceNumber" +
                            " FROM   CWIDocuments" +
                            " WHERE   CalypsoDocumentID=@CalypsoDocumentID   AND BusinessDayDate>=@FromDate   AND BusinessDayDate<@ToDate";

                        SqlClient.SqlCommand SQLCMD = new SqlClient.SqlCommand(SQLExpr1, DWConnection) { CommandTimeout = 240 };
                        SQLCMD.Parameters.AddWithValue("@FromDate", FromDate.Date);
                        // Adding a day and comparing with < keeps the whole last day: an end on
                        // day D includes everything before midnight of D+1.
                        SQLCMD.Parameters.AddWithValue("@ToDate", ToDate.AddDays(1));
                        SQLCMD.Parameters.AddWithValue("@CalypsoDocumentID", searchFilter.CalypsoDocumentID);
                        using (SqlClient.SqlDataReader Reader = SQLCMD.ExecuteReader())
                        {
                            // Only the first matching CWIDocuments row is used.
                            if (Reader.Read())
                            {
                                FromDate = Convert.ToDateTime(Reader["BusinessDayDate"]);
                                ToDate = Convert.ToDateTime(Reader["BusinessDayDate"]);
                                // Writes into the caller's filter, so later chunks and stores
                                // searched with the same filter use these numbers.
                                searchFilter.TR = Convert.ToInt32(Reader["SequenceNumber"]);
                                searchFilter.RG = Convert.ToInt32(Reader["WorkstationID"]);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    result = eImportResult.ErrorGettingTransactions;
                }

                // When the lookup found nothing, the receipt query is skipped. The result is then
                // NotDefined, or ErrorGettingTransactions if the lookup threw.
                if (searchFilter.TR == 0 && searchFilter.RG == 0)
                {
                    return result;
                }
            }

            // Only headers created in this call get the VAT and CWIDocuments steps below, not
            // those already in DocumentList.
            List<cDocumentHeader> newDocuments = new List<cDocumentHeader>();

            try
            {
                var storeCode = 0;
                int.TryParse(StoreCode, out storeCode);

                using (SqlClient.SqlConnection BackupDBConnection = new SqlClient.SqlConnection(GetOriginalMWIConnectionString(storeCode)))
                {
                    BackupDBConnection.Open();

                    string SQLExpr1 =
                        "SELECT DISTINCT" +
                        "    R.[W_ReceiptID]" +
                        "  ,R.[POS_NO]" +
                        "  ,R.[TICKET_NO]" +
                        "  ,R.[RECEIPT_DATETIME]";

                    string SQLExpr2 =
                        " FROM" +
                        "   [PBC_RECEIPT] AS R";

                    if (!string.IsNullOrWhiteSpace(searchFilter.ArticleCode))
                    {
                        // The article join is added only with an article filter. The ART_NO
                        // condition below drops unmatched rows, and DISTINCT collapses a receipt
                        // with several matching articles into one row.
                        SQLExpr2 += "   LEFT JOIN [PBC_ARTICLE] AS A ON R.W_ReceiptID=A.W_ReceiptID ";
                    }

                    // RG and TR are always compared, so when they were not resolved the query
                    // looks for register 0 and ticket 0. Receipts with a null STORE_NUMBER are
                    // accepted as belonging to this store's database.
                    string SQLExpr3 =
                        " WHERE" +
                        "    R.TRAINING_MODE=0" +
                        "   AND R.RECEIPT_DATETIME >= @FromDate" +
                        "    AND R.RECEIPT_DATETIME< @ToDate" +
                        "   AND R.POS_NO = @RG" +
                        "   AND R.TICKET_NO = @TR" +
                        "   AND (STORE_NUMBER IS NULL OR STORE_NUMBER=@StoreCode)";

                    if (!string.IsNullOrWhiteSpace(searchFilter.ArticleCode))
                    {
                        SQLExpr3 += " AND A.ART_NO=@ArticleCode";
                    }

                    // Empty here; the same variable later holds the GROUP BY of the VAT query.
                    string SQLExpr4 = "";

                    string SQLExpr5 = " ORDER BY" +
                                      "   R.W_ReceiptID";

                    SqlClient.SqlCommand SQLCMD = new SqlClient.SqlCommand(SQLExpr1 + " " + SQLExpr2 + " " + SQLExpr3 + " " + SQLExpr4 + " " + SQLExpr5, BackupDBConnection) { CommandTimeout = 240 };
                    SQLCMD.Parameters.AddWithValue("@FromDate", FromDate.Date);
                    SQLCMD.Parameters.AddWithValue("@ToDate", ToDate.AddDays(1));
                    SQLCMD.Parameters.AddWithValue("@RG", searchFilter.RG);
                    SQLCMD.Parameters.AddWithValue("@TR", searchFilter.TR);
                    SQLCMD.Parameters.AddWithValue("@StoreCode", StoreCode);
                    if (!string.IsNullOrWhiteSpace(searchFilter.ArticleCode))
                    {
                        SQLCMD.Parameters.AddWithValue("@ArticleCode", searchFilter.ArticleCode);
                    }
                    using (SqlClient.SqlDataReader Reader = SQLCMD.ExecuteReader())
                    {
                        while (Reader.Read())
                        {

                            cDocumentHeader newDocument = new cDocumentHeader(StoreCode, Convert.ToInt64(Reader["W_ReceiptID"]), eMWIDocumentSource.OriginalMWI);
                            newDocument.WorkStationID = Reader["POS_NO"] == DBNull.Value ? null : Convert.ToInt32(Reader["POS_NO"]);
                            newDocument.SequenceNumber = Reader["TICKET_NO"] == DBNull.Value ? null : Convert.ToInt32(Reader["TICKET_NO"]);
                            newDocument.BeginDateTime = Reader["RECEIPT_DATETIME"] == DBNull.Value ? null : (DateTime?)Convert.ToDateTime(Reader["RECEIPT_DATETIME"]);
                            newDocument.CalypsoDocumentID = "";
                            newDocument.cbSelected.Checked = true;
                            newDocument.EntityTaxPayerID = "";
                            // The receipt query reads no currency, so original MWI headers take
                            // the local currency; a null LocalCurrency throws here and the catch
                            // reports an error.
                            newDocument.CurrencyCode = LocalCurrency.CurrencyCode;
                            DocumentList.Add(newDocument);
                            newDocuments.Add(newDocument);

                            // AllOk as soon as one receipt has been read; the later steps can
                            // still replace it with an error.
                            result = eImportResult.AllOk;
                        }
                    }

                    // The constructors set IsNew to true and this class never clears it. Only the
                    // headers read by this call are queried here against this store's PBC_VAT.
                    foreach (cDocumentHeader document in newDocuments.Where(d => d.IsNew))
                    {
                        SQLExpr1 =
                            " SELECT   VAT_TYPE,   SUM(GROSS_AMOUNT) as GROSS_AMOUNT,   SUM(NET_AMOUNT) as NET_AMOUNT";

                        SQLExpr2 =
                            " FROM   [PBC_VAT]";

                        SQLExpr3 =
                            " WHERE   W_ReceiptID=@W_ReceiptID";

                        // Grouping also by GROSS_AMOUNT and NET_AMOUNT makes SUM combine only
                        // identical rows. Rows of one VAT type with different amounts come back
                        // separately and are added up in the loop below.
                        SQLExpr4 = " GROUP BY   VAT_TYPE,   GROSS_AMOUNT,   NET_AMOUNT";

                        SQLCMD = new SqlClient.SqlCommand(SQLExpr1 + " " + SQLExpr2 + " " + SQLExpr3 + " " + SQLExpr4, BackupDBConnection) { CommandTimeout = 240 };
                        SQLCMD.Parameters.AddWithValue("@W_ReceiptID", document.TransactionID);
                        using (SqlClient.SqlDataReader reader = SQLCMD.ExecuteReader())
                        {
                            // Totals are reset before adding, so each header's values come only
                            // from its own VAT rows.
                            document.DocTotal = 0;
                            document.NetTotal = 0;
                            document.TransactionTaxAmount = 0;
                            document.TransactionNetAmount = 0;

                            while (reader.Read())
                            {
                                // Reset on every row, so the last row's sign decides.
                                document.IsCredit = (reader["GROSS_AMOUNT"] != DBNull.Value ? Convert.ToDecimal(reader["GROSS_AMOUNT"]) : 0) < 0;
                                // Adds absolute values and recomputes tax as gross minus net. Rows
                                // of 12.30/10.00 and 5.30/5.00 give DocTotal 17.60, NetTotal 15.00
                                // and tax 2.60.
                                document.DocTotal += Math.Abs(reader["GROSS_AMOUNT"] != DBNull.Value ? Convert.ToDecimal(reader["GROSS_AMOUNT"]) : 0);
                                document.NetTotal += Math.Abs(reader["NET_AMOUNT"] != DBNull.Value ? Convert.ToDecimal(reader["NET_AMOUNT"]) : 0);
                                document.TransactionNetAmount = document.NetTotal;
                                document.TransactionTaxAmount = document.DocTotal - document.NetTotal;

                                // One tax info entry per VAT type, added the first time that type
                                // is seen.
                                if (!document.DocumentTaxInfo.Any(ti => ti.Type == Convert.ToByte(reader["VAT_TYPE"])))
                                {
                                    // Works from the totals added up so far for this receipt.
                                    // 12.30 gross over 10.00 net gives 1.23, so (1.23 − 1) × 100 =
                                    // 23.00, which FixTaxInfo then moves to the nearest configured
                                    // rate. A NetTotal of 0 throws DivideByZeroException, which
                                    // the catch below reports as an error.
                                    var percentage = (Math.Round(document.DocTotal / document.NetTotal, 2, MidpointRounding.AwayFromZero) - 1m) * 100m;
                                    document.DocumentTaxInfo.Add(FixTaxInfo(new cDocumentTaxInfo()
                                    {
                                        Type = Convert.ToByte(reader["VAT_TYPE"]),
                                        Percentage = percentage
                                    }));
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                result = eImportResult.ErrorGettingTransactions;
            }

            // Runs even when the receipt step failed, and a failure here replaces whatever result
            // the earlier steps set.
            try
            {
                using (SqlClient.SqlConnection DWConnection = new SqlClient.SqlConnection(DatawarehouseConnectionString))
                {
                    DWConnection.Open();

                    // Only the headers read by this call, without a Calypso ID and with a date,
                    // are completed from CWIDocuments.
                    foreach (cDocumentHeader document in newDocuments.Where(d => d.IsNew && d.CalypsoDocumentID == "" && d.BeginDateTime.HasValue))
                    {
                        string SQLExpr1 =
                            " SELECT   EntityTaxPayerID,   Peltetor4DocumentIdentification,   CalypsoDocumentID";

                        string SQLExpr2 =
                            " FROM   CWIDocuments";

                        string SQLExpr3 =
                            " WHERE" +
                            "   WorkstationID=@WorkstationID" +
                            " AND" +
                            "   SequenceNumber=@SequenceNumber" +
                            " AND" +
                            "   TillID=@TillID" +
                            " AND" +
                            "   BusinessDayDate=@BusinessDayDate";

                        SqlClient.SqlCommand SQLCMD = new SqlClient.SqlCommand(SQLExpr1 + " " + SQLExpr2 + " " + SQLExpr3, DWConnection) { CommandTimeout = 240 };
                        SQLCMD.Parameters.AddWithValue("@WorkstationID", document.WorkStationID);
                        SQLCMD.Parameters.AddWithValue("@SequenceNumber", document.SequenceNumber);
                        // The till ID is the workstation as three digits, then "00", then the
                        // store code text: workstation 3 and store "12" give "0030012".
                        SQLCMD.Parameters.AddWithValue("@TillID", $"{document.WorkStationID:000}00{StoreCode}");
                        // BusinessDayDate is compared with the receipt's date, without the time.
                        SQLCMD.Parameters.AddWithValue("@BusinessDayDate", document.BeginDateTime.Value.Date);
                        using (SqlClient.SqlDataReader Reader = SQLCMD.ExecuteReader())
                        {
                            // Only the first matching row fills the header.
                            if (Reader.Read())
                            {
                                document.EntityTaxPayerID = Reader["EntityTaxPayerID"].ToString();
                                document.Peltetor4DocumentIdentification = Reader["Peltetor4DocumentIdentification"].ToString();
                                document.CalypsoDocumentID = Reader["CalypsoDocumentID"].ToString();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                result = eImportResult.ErrorGettingTransactions;
            }

            return result;
        }

        /// <summary>
        /// Replaces a computed rate with the nearest active tax fee rate of type 0 and takes that
        /// fee's code. Because the comparison is strict, the first fee found wins a tie. Any offset
        /// under 999 qualifies, so with no fees the code becomes "" and the percentage stays as
        /// computed. If the query throws, the entry comes back unchanged.
        /// </summary>
        private cDocumentTaxInfo FixTaxInfo(cDocumentTaxInfo taxInfo)
        {
            try
            {
                var taxFees = from tf in CompanyDatabase.TaxFees
                              join tfr in CompanyDatabase.TaxFeeRates on tf.ID equals tfr.TaxFeeID
                              where tf.IsActive && tf.Type == 0
                              select new { TaxFeeCode = tf.Code, Percentage = Convert.ToDecimal(tfr.Percentage) };

                decimal minOffset = 999;
                decimal taxPercentage = taxInfo.Percentage;
                string taxFeeCode = "";
                foreach (var taxFee in taxFees)
                {
                    // A computed 22.00 against configured 13 and 23 ends on 23 with offset 1.
                    if (Math.Abs(taxFee.Percentage - taxInfo.Percentage) < minOffset)
                    {
                        minOffset = Math.Abs(taxFee.Percentage - taxInfo.Percentage);
                        taxPercentage = taxFee.Percentage;
                        taxFeeCode = taxFee.TaxFeeCode;
                    }
                }

                taxInfo.TaxFeeCode = taxFeeCode;
                taxInfo.Percentage = taxPercentage;
            }
            catch { }

            return taxInfo;
        }

        /// <summary>
        /// Finds warehouse transactions of one store, by TransactionID or by date range and
        /// criteria, and adds headers not yet in DocumentList. AllOk needs at least one newly added
        /// header. NotDefined covers no matches or matches already listed, ArticleCodeNotFound an
        /// unknown article, and ErrorGettingTransactions any exception.
        /// </summary>
        private eImportResult SearchDocumentsInDataWarehouse(string StoreCode, DateTime FromDate, DateTime ToDate, cSearchFilter searchFilter, ref List<cDocumentHeader> DocumentList)
        {
            try
            {
                using (SqlClient.SqlConnection DatawarehouseConnection = new SqlClient.SqlConnection(DatawarehouseConnectionString))
                {
                    DatawarehouseConnection.Open();

                    int? articleID = null;
                    // The article code is resolved to its ID first, so an unknown code ends the
                    // search before the main query runs.
                    if (!string.IsNullOrWhiteSpace(searchFilter.ArticleCode))
                    {
                        var sql = "SELECT ID FROM Article WHERE Code=@articleCode";
                        var sqlCommand = new SqlClient.SqlCommand(sql, DatawarehouseConnection);
                        sqlCommand.Parameters.AddWithValue("@ArticleCode", searchFilter.ArticleCode);
                        // ExecuteScalar returns null when no row matches, which the cast turns
                        // into an empty int?.
                        articleID = (int?)sqlCommand.ExecuteScalar();
                        if (!articleID.HasValue)
                        {
                            return eImportResult.ArticleCodeNotFound;
                        }
                    }

                    // netTotal is the sum of the lines' ExtendedAmount, or the grand amount when
                    // that sum is 0.
                    string SQLExpr1 = "SELECT T.ID AS TransactionID,  T.WorkStationID,  T.SequenceNumber,  T.BeginDateTime, T.BusinessDayDate, T.TransactionGrandAmount AS docTotal,  T.TransactionTaxAmount, T.TransactionNetAmount, SUM(S.ExtendedAmountBeforeDiscounts) AS ExtendedAmountBeforeDiscounts, SUM(S.ExtendedDiscountAmount) AS ExtendedDiscountAmount , CASE WHEN SUM(S.ExtendedAmount) = 0 THEN T.TransactionGrandAmount ELSE SUM(S.ExtendedAmount) END AS netTotal, CD.CalypsoDocumentID, CD.EntityTaxPayerID, T.CurrencyCode";

                    string SQLExpr2 = "FROM  [Transaction] AS T INNER JOIN [Sale] AS S ON T.ID = S.TransactionID LEFT OUTER JOIN [CWIDocuments] AS CD ON T.ID = CD.TransactionID";

                    // The Operator and PriceModifier joins exist for the employee filters below;
                    // the grouping folds the extra rows back into one row per transaction and
                    // Calypso document.
                    SQLExpr2 += " LEFT OUTER JOIN [Operator] AS OP ON T.OperatorID = OP.ID LEFT OUTER JOIN [PriceModifier] AS PM ON S.ID = PM.SaleID";

                    // BusinessUnitID is compared with the store code padded to three digits, so
                    // "7" becomes "007".
                    string SQLExpr3 = "WHERE T.BusinessUnitID = @StoreCode";

                    // Dates and criteria apply only without a TransactionID; a search by ID
                    // ignores them.
                    if (searchFilter.TransactionID == 0)
                    {
                        SQLExpr3 +=
                            " AND T.BeginDateTime >= @FromDate" +
                            " AND T.BeginDateTime < @ToDate";

                        if (searchFilter.SearchFunction == eDocumentSearchFunction.SearchClientDocs)
                        {
                            if (!string.IsNullOrWhiteSpace(searchFilter.TaxPayerID))
                            {
                                // The tax payer filter needs a CWIDocuments row, so transactions
                                // without one drop out.
                                SQLExpr3 += " AND CD.TransactionID is not null AND CD.EntityTaxPayerID = @EntityTaxPayerID";
                            }

                            if (searchFilter.RG != 0)
                            {
                                SQLExpr3 += " AND T.WorkStationID = @RG";
                            }
                            if (searchFilter.TR != 0)
                            {
                                SQLExpr3 += " AND T.SequenceNumber = @TR";
                            }

                            if (!string.IsNullOrWhiteSpace(searchFilter.CalypsoDocumentID))
                            {
                                SQLExpr3 += " AND CD.CalypsoDocumentID = @CalypsoDocumentID";
                            }
                        }
                        else if (searchFilter.SearchFunction == eDocumentSearchFunction.SearchEmployeeDocs)
                        {

                            // Employee searches match transactions with a price modifier carrying
                            // the employee reason code, optionally limited to one operator.
                            if (string.IsNullOrWhiteSpace(searchFilter.EmployeeCode))
                            {
                                SQLExpr3 =
                                    SQLExpr3 +
                                    " AND PM.ReasonCode = @ReasonCodeForEmployeeDiscount";
                            }
                            else
                            {
                                SQLExpr3 =
                                    SQLExpr3 +
                                    " AND OP.Code = @EmployeeCode AND PM.ReasonCode = @ReasonCodeForEmployeeDiscount";
                            }
                        }
                        else if (searchFilter.SearchFunction == eDocumentSearchFunction.SearchNORVANIXFamily)
                        {
                            // Family searches match a fixed loyalty customer ID plus the given
                            // account number.
                            SQLExpr3 += " AND T.LoyaltyCustomerID = 'norvanixFamily' AND T.LoyaltyProgramAccountID = @LoyaltyProgramAccountID";
                        }

                        // The article filter applies with every search function.
                        if (articleID.HasValue)
                        {
                            SQLExpr3 = SQLExpr3 + " AND S.ArticleID = @ArticleID";
                        }
                    }
                    else // by transation id
                    {
                        SQLExpr3 +=
                            " AND T.ID = @TransactionID";
                    }


                    string SQLExpr4 = "GROUP BY T.ID, T.WorkStationID, T.SequenceNumber, T.BeginDateTime, T.BusinessDayDate, T.TransactionGrandAmount, T.TransactionTaxAmount, T.TransactionNetAmount, CD.CalypsoDocumentID, CD.EntityTaxPayerID, T.CurrencyCode";

                    SqlClient.SqlCommand SQLCMD = new SqlClient.SqlCommand(SQLExpr1 + " " + SQLExpr2 + " " + SQLExpr3 + " " + SQLExpr4, DatawarehouseConnection) { CommandTimeout = 240 };
                    // Each clause added above has its parameter added under the same conditions
                    // here; the two blocks must stay in step or the query fails on a missing
                    // parameter.
                    SQLCMD.Parameters.AddWithValue("@StoreCode", StoreCode.PadLeft(3, '0'));

                    if (searchFilter.TransactionID == 0)
                    {
                        SQLCMD.Parameters.AddWithValue("@FromDate", FromDate.Date);
                        // The end day is inclusive: < ToDate + 1 day.
                        SQLCMD.Parameters.AddWithValue("@ToDate", ToDate.AddDays(1));

                        if (articleID.HasValue)
                        {
                            SQLCMD.Parameters.AddWithValue("@ArticleID", articleID.Value);
                        }

                        if (searchFilter.SearchFunction == eDocumentSearchFunction.SearchClientDocs)
                        {
                            if (!string.IsNullOrWhiteSpace(searchFilter.TaxPayerID))
                            {
                                SQLCMD.Parameters.AddWithValue("@EntityTaxPayerID", searchFilter.TaxPayerID);
                            }

                            if (searchFilter.RG != 0)
                            {
                                SQLCMD.Parameters.AddWithValue("@RG", searchFilter.RG);
                            }
                            if (searchFilter.TR != 0)
                            {
                                SQLCMD.Parameters.AddWithValue("@TR", searchFilter.TR);
                            }
                            if (!string.IsNullOrWhiteSpace(searchFilter.CalypsoDocumentID))
                            {
                                SQLCMD.Parameters.AddWithValue("@CalypsoDocumentID", searchFilter.CalypsoDocumentID);
                            }

                        }
                        else if (searchFilter.SearchFunction == eDocumentSearchFunction.SearchEmployeeDocs)
                        {
                            if (!string.IsNullOrWhiteSpace(searchFilter.EmployeeCode))
                            {
                                SQLCMD.Parameters.AddWithValue("@EmployeeCode", searchFilter.EmployeeCode);
                            }

                            SQLCMD.Parameters.AddWithValue("@ReasonCodeForEmployeeDiscount", ReasonCodeForEmployeeDiscount);
                        }
                        else if (searchFilter.SearchFunction == eDocumentSearchFunction.SearchNORVANIXFamily)
                        {
                            SQLCMD.Parameters.AddWithValue("@LoyaltyProgramAccountID", searchFilter.NORVANIXFamilyNumber);
                        }
                    }
                    else
                    {
                        SQLCMD.Parameters.AddWithValue("@TransactionID", searchFilter.TransactionID);
                    }

                    // Counts headers newly added by this call; it decides between AllOk and
                    // NotDefined.
                    int Result = 0;
                    using (SqlClient.SqlDataReader Reader = SQLCMD.ExecuteReader())
                    {
                        cDocumentHeader documentHeader = null;
                        long LastTransactionID = 0;

                        while (Reader.Read())
                        {
                            // One transaction can come back on several rows, one per Calypso
                            // document row. Rows with the same TransactionID share one header, and
                            // the later ones only reach the duplicate check.
                            if (LastTransactionID != Convert.ToInt32(Reader["TransactionID"]))
                            {
                                LastTransactionID = Convert.ToInt32(Reader["TransactionID"]);
                                documentHeader = new cDocumentHeader(StoreCode, LastTransactionID, eMWIDocumentSource.Datawarehouse);
                                // The sign of the grand amount sets IsCredit before every amount
                                // is made absolute.
                                documentHeader.IsCredit = (Reader["docTotal"] != DBNull.Value ? Convert.ToDecimal(Reader["docTotal"]) : 0) < 0;
                                documentHeader.WorkStationID = Reader["WorkStationID"] == DBNull.Value ? null : Convert.ToInt32(Reader["WorkStationID"]);
                                documentHeader.SequenceNumber = Reader["SequenceNumber"] == DBNull.Value ? null : Convert.ToInt32(Reader["SequenceNumber"]);
                                documentHeader.BeginDateTime = Reader["BeginDateTime"] == DBNull.Value ? null : (DateTime?)Convert.ToDateTime(Reader["BeginDateTime"]);
                                documentHeader.DocTotal = Math.Abs(Reader["docTotal"] != DBNull.Value ? Convert.ToDecimal(Reader["docTotal"]) : 0);
                                documentHeader.ExtendedAmountBeforeDiscounts = Math.Abs(Reader["ExtendedAmountBeforeDiscounts"] != DBNull.Value ? Convert.ToDecimal(Reader["ExtendedAmountBeforeDiscounts"]) : 0);
                                documentHeader.ExtendedDiscountAmount = Math.Abs(Reader["ExtendedDiscountAmount"] != DBNull.Value ? Convert.ToDecimal(Reader["ExtendedDiscountAmount"]) : 0);
                                documentHeader.TransactionNetAmount = Math.Abs(Reader["TransactionNetAmount"] != DBNull.Value ? Convert.ToDecimal(Reader["TransactionNetAmount"]) : 0);
                                documentHeader.NetTotal = Math.Abs(Reader["netTotal"] != DBNull.Value ? Convert.ToDecimal(Reader["netTotal"]) : 0);
                                documentHeader.TransactionTaxAmount = Math.Abs(Reader["TransactionTaxAmount"] != DBNull.Value ? Convert.ToDecimal(Reader["TransactionTaxAmount"]) : 0);
                                documentHeader.CalypsoDocumentID = (Reader["CalypsoDocumentID"] != DBNull.Value ? Reader["CalypsoDocumentID"].ToString() : "");
                                documentHeader.cbSelected.Checked = true;
                                documentHeader.EntityTaxPayerID = (Reader["EntityTaxPayerID"] != DBNull.Value ? Reader["EntityTaxPayerID"].ToString() : "");
                                documentHeader.CurrencyCode = (Reader["CurrencyCode"] != DBNull.Value ? Reader["CurrencyCode"].ToString() : "");
                            }

                            // IDs already in the list from any earlier search are skipped, so
                            // repeated chunks or stores add each transaction once.
                            if (!DocumentList.Where(t => t.TransactionID == LastTransactionID).Any())
                            {
                                DocumentList.Add(documentHeader);
                                Result++;
                            }
                        }
                    }
                    if (Result > 0)
                    {
                        return eImportResult.AllOk;
                    }
                }
            }
            catch (Exception ex)
            {
                return eImportResult.ErrorGettingTransactions;
            }

            return eImportResult.NotDefined;
        }

        /// <summary>
        /// Finds SGF tickets for one register and ticket number in the table for FromDate's year.
        /// That is enough because SearchDocumentsInStore never passes a chunk crossing a year.
        /// Tickets are kept only when no article filter is set or one of their lines has the
        /// article. A missing table gives SelectedStoreDoesntHaveTransactionsForSelectedYear.
        /// </summary>
        private eImportResult SearchDocumentsInSGFTickets(string StoreCode, DateTime FromDate, DateTime ToDate, cSearchFilter searchFilter, ref List<cDocumentHeader> DocumentList)
        {
            try
            {
                using (SqlClient.SqlConnection BackupDBConnection = new SqlClient.SqlConnection(SGFTicketsConnectionString))
                {
                    BackupDBConnection.Open();

                    if (!DatabaseTools.SQLTableExists(SGFTicketsConnectionString, string.Format("TBO_{0}TICKET_{1}", FromDate.Year, StoreCode)))
                    {
                        return eImportResult.SelectedStoreDoesntHaveTransactionsForSelectedYear;
                    }

                    // The start here is inclusive (>=), unlike the strict > window in the import.
                    string SQLExpr =
                        " SELECT   " +
                        "    ShopNumber=@ShopNumber" +
                        ", TK_IdFecha, TK_IdTicket, TK_IdCaja, TK_IdLinea, TK_NumArticulo, TK_Nombre, TK_Precio, TK_Unidades, TK_PcIVA, TK_ImpIVA, " +
                        "TK_BImponible, TK_PcDescuento, TK_Descuento, TK_Total, TK_Importe" +
                        " FROM " +
                        string.Format("    TBO_{0}TICKET_{1}", FromDate.Year, StoreCode) +
                        " WHERE" +
                        "    TK_IdTicket=@TR AND TK_IdCaja=@RG AND TK_IdFecha>=@FromDate AND TK_IdFecha<@ToDate" +
                    "    ORDER BY TK_IdFecha, TK_IdTicket, TK_IdCaja, TK_IdLinea";

                    using (SqlClient.SqlCommand SQLCMD = new SqlClient.SqlCommand(SQLExpr, BackupDBConnection))
                    {
                        SQLCMD.Parameters.AddWithValue("@ShopNumber", StoreCode);
                        SQLCMD.Parameters.AddWithValue("@TR", searchFilter.TR);
                        SQLCMD.Parameters.AddWithValue("@RG", searchFilter.RG);
                        SQLCMD.Parameters.AddWithValue("@FromDate", FromDate.Date);
                        SQLCMD.Parameters.AddWithValue("@ToDate", ToDate.AddDays(1).Date);

                        using (SqlClient.SqlDataReader Reader = SQLCMD.ExecuteReader())
                        {
                            cDocumentHeader currentDocument = null;
                            long lastTransactionID = 0;
                            bool findFilteredArticle = false;

                            while (Reader.Read())
                            {
                                // Built the same way as in AddDocumentDetailsFromSGFTickets, which
                                // finds the lines by rebuilding this value.
                                long currentReceiptID = GenerateReceiptID(Convert.ToInt32(StoreCode), Reader["TK_IdTicket"].ToString(), Reader["TK_IdCaja"].ToString(), Convert.ToDateTime(Reader["TK_IdFecha"]).Date);
                                // Takes the day from characters 0–1, the month from 3–4 and the
                                // year from 6–9 of the value's text, so it needs text that begins
                                // dd/MM/yyyy; anything after position 10 is ignored.
                                DateTime date = new DateTime(Convert.ToInt16(Reader["TK_IdFecha"].ToString().Substring(6, 4)), Convert.ToInt16(Reader["TK_IdFecha"].ToString().Substring(3, 2)), Convert.ToInt16(Reader["TK_IdFecha"].ToString().Substring(0, 2)));

                                //we are starting a new transaction, but we didn't insert the old one in our document list.
                                if (lastTransactionID != 0 && lastTransactionID != currentReceiptID && currentDocument != null && findFilteredArticle)
                                {
                                    // A finished ticket is added only if some line passed the
                                    // article filter.
                                    AddDocumentToList(ref DocumentList, currentDocument);
                                    findFilteredArticle = false;
                                }

                                // A header starts only at line "1", which relies on the ORDER BY
                                // listing each ticket's lines in line order.
                                if (Reader["TK_IdLinea"].ToString() == "1")
                                {
                                    // The reader is positioned on this row; CheckReceiptInvoice
                                    // reads its ticket, till and date columns and opens its own
                                    // connections for the invoice queries.
                                    int FACTURA_ID = CheckReceiptInvoice(
                                                Reader,
                                                currentReceiptID,
                                                StoreCode,
                                                date.ToString("yyyy"),
                                                SGFTicketsConnectionString,
                                                false);

                                    lastTransactionID = currentReceiptID;
                                    currentDocument = new cDocumentHeader(StoreCode, currentReceiptID, eMWIDocumentSource.SGFTickets);

                                    currentDocument.WorkStationID = Convert.ToInt32(Reader["TK_IdCaja"]);
                                    currentDocument.SequenceNumber = Convert.ToInt32(Reader["TK_IdTicket"]);
                                    currentDocument.BeginDateTime = date;
                                    currentDocument.OperatorID = null;
                                    currentDocument.OperatorCode = "00000000";
                                    currentDocument.TransactionStatus = string.Empty;
                                    currentDocument.CancelFlag = 0;
                                    // The padded store code is kept as BusinessUnitID, which the
                                    // SGF import converts back to a number.
                                    currentDocument.BusinessUnitID = Reader["ShopNumber"].ToString().PadLeft(3, '0');
                                    currentDocument.SGFTickets_FACTURA_ID = FACTURA_ID;
                                    currentDocument.cbSelected.Checked = true;
                                    currentDocument.DocTotal = 0;
                                    currentDocument.CalypsoDocumentID = "";
                                    currentDocument.EntityTaxPayerID = "";
                                }

                                if (currentDocument != null)
                                {
                                    // The signed line totals are summed; AddDocumentToList turns a
                                    // negative sum into a credit.
                                    currentDocument.DocTotal += Convert.ToDecimal(Reader["TK_Total"]);

                                    // One matching line is enough to keep the whole ticket.
                                    if (string.IsNullOrWhiteSpace(searchFilter.ArticleCode) || Reader["TK_NumArticulo"].ToString() == searchFilter.ArticleCode )
                                    {
                                        findFilteredArticle = true;
                                    }
                                }
                            }

                            // retry to insert the document, since maybe the last one (when we exited the cicle) wasn't inserted
                            if (currentDocument != null && findFilteredArticle)
                            {
                                AddDocumentToList(ref DocumentList, currentDocument);
                            }
                        }
                    }
                }
            }
            catch
            {
                return eImportResult.ErrorGettingTransactions;
            }

            return eImportResult.AllOk;
        }

        /// <summary>
        /// Adds a header unless its TransactionID is already listed. A NetTotal of 0 takes
        /// DocTotal, and a negative total becomes a credit with absolute amounts: -15.40 gives
        /// IsCredit true, DocTotal 15.40 and NetTotal 15.40.
        /// </summary>
        private void AddDocumentToList(ref List<cDocumentHeader> DocumentList, cDocumentHeader document)
        {
            if (!DocumentList.Where(t => t.TransactionID == document.TransactionID).Any())
            {
                if (document.NetTotal == 0)
                {
                    document.NetTotal = document.DocTotal;
                }
                if (document.DocTotal < 0)
                {
                    document.IsCredit = true;
                    document.NetTotal = Math.Abs(document.NetTotal);
                    document.DocTotal = Math.Abs(document.DocTotal);
                }
                DocumentList.Add(document);
            }
        }

        /// <summary>
        /// Looks up the invoice (or, with isCredit, the credit note) linked to one SGF ticket and
        /// returns its number. The result is 0 when nothing matches, several invoices match, or the
        /// invoice header row is missing. With no match in the given year's table it retries once
        /// with the next year's table, if that exists. Only the number is returned; ListInvoice
        /// stays local.
        /// </summary>
        private int CheckReceiptInvoice(SqlClient.SqlDataReader SGFTicketsReader, long IdReceipt, string tiendaID, string Year, string SGFTicketsConnectionString, bool isCredit)
        {
            int FACTURA_ID = 0;
            string Ticket = SGFTicketsReader["TK_IdTicket"].ToString();
            string Caja = SGFTicketsReader["TK_IdCaja"].ToString();
            DateTime dateInvoice = Convert.ToDateTime(SGFTicketsReader["TK_IdFecha"]).Date;
            Dictionary<long, cInvoiceHeader> ListInvoice = new Dictionary<long, cInvoiceHeader>();

            for (int j = 0; j < 2; j++)
            {
                using (SqlClient.SqlConnection SGFTicketsConnection = new SqlClient.SqlConnection(SGFTicketsConnectionString))
                {
                    // COUNT(...) OVER() puts the total number of grouped rows on every row, so
                    // reading the first row is enough to spot several invoices.
                    string SQLExpr2 =
                        "SELECT COUNT(FD_IdFactura) OVER() as InvoiceCount, FD_IdFactura, FD_IdTienda, FD_Caja, FD_Ticket, FD_fecha, FD_FechaAlta" +
                        " FROM TBO_" + Year + (isCredit ? "DCREDITO" : "DFACTURA") +
                        " WHERE FD_IdTienda=@TiendaID" +
                        " AND FD_Fecha>@FromDate AND FD_Fecha<@ToDate" +
                        " and FD_Caja = @Caja" +
                        " and FD_Ticket = @Ticket" +
                        " GROUP BY FD_IdFactura, FD_IdTienda, FD_Caja, FD_Ticket, FD_fecha, FD_FechaAlta"
                        ;

                    SGFTicketsConnection.Open();

                    SqlClient.SqlCommand SQLCMD = new SqlClient.SqlCommand(SQLExpr2, SGFTicketsConnection);
                    SQLCMD.CommandTimeout = 500;
                    SQLCMD.Parameters.AddWithValue("@TiendaID", tiendaID);
                    // Both ends are exclusive, so the window is the ticket's day plus the hours of
                    // the previous day after midnight.
                    SQLCMD.Parameters.AddWithValue("@FromDate", dateInvoice.AddDays(-1));
                    SQLCMD.Parameters.AddWithValue("@ToDate", dateInvoice.AddDays(1));
                    SQLCMD.Parameters.AddWithValue("@Caja", Convert.ToInt64(Caja));
                    SQLCMD.Parameters.AddWithValue("@Ticket", Convert.ToInt64(Ticket));

                    using (SqlClient.SqlDataReader SGFTicketsReaderInvoice = SQLCMD.ExecuteReader())
                    {
                        if (SGFTicketsReaderInvoice.Read())
                        {
                            // Several invoices for one ticket are ambiguous, so 0 is returned and
                            // no invoice is linked.
                            if (Convert.ToInt32(SGFTicketsReaderInvoice["InvoiceCount"]) > 1)
                            {
                                return 0;
                            }

                            using (SqlClient.SqlConnection SGFTicketsConnection2 = new SqlClient.SqlConnection(SGFTicketsConnectionString))
                            {
                                string SQLExpr = "SELECT FC_Fecha, FC_CNumDocumento, FC_CNombre, FC_CDireccion, FC_CNumPostal, FC_CPoblacion, FC_CProvincia, FC_CPais, FC_CTelefono, FC_Unidades, FC_Importe, FC_Descuento, FC_BImponible, FC_ImpIVA, FC_Total FROM TBO_" + Year + (isCredit ? "CCREDITO" : "CFACTURA") + " WHERE FC_IdTienda=@TiendaID and fc_fechaalta>@FromDate and fc_fechaalta<@ToDate and Fc_IdFactura=@IdFactura";

                                SGFTicketsConnection2.Open();

                                SqlClient.SqlCommand SQLCMD2 = new SqlClient.SqlCommand(SQLExpr, SGFTicketsConnection2);
                                SQLCMD2.CommandTimeout = 500;
                                SQLCMD2.Parameters.AddWithValue("@TiendaID", tiendaID);
                                // The header is searched within a day either side of the invoice's
                                // FD_FechaAlta.
                                SQLCMD2.Parameters.AddWithValue("@FromDate", Convert.ToDateTime(SGFTicketsReaderInvoice["FD_FechaAlta"]).AddDays(-1).Date);
                                SQLCMD2.Parameters.AddWithValue("@ToDate", Convert.ToDateTime(SGFTicketsReaderInvoice["FD_FechaAlta"]).AddDays(1).Date);
                                SQLCMD2.Parameters.AddWithValue("@IdFactura", SGFTicketsReaderInvoice["FD_IdFactura"]);

                                using (SqlClient.SqlDataReader SGFTicketsReaderArticle = SQLCMD2.ExecuteReader())
                                {
                                    if (SGFTicketsReaderArticle.Read())
                                    {
                                        // A non-numeric invoice ID leaves 0.
                                        int.TryParse(SGFTicketsReaderInvoice["FD_IdFactura"].ToString(), out FACTURA_ID);

                                        string TR_Local_Carga = "";
                                        string TR_Fecha_Carga = "";
                                        string TR_Hora_Carga = "";
                                        string TR_Local_Descarga = "";
                                        string TR_Fecha_Descarga = "";
                                        string TR_Expedicion = "";
                                        string TR_Matricula = "";

                                        // Transport data exists only for invoices, and only when
                                        // that year's TFACTURA table exists.
                                        if (!isCredit && DatabaseTools.SQLTableExists(SGFTicketsConnectionString, "TBO_" + Year + "TFACTURA"))
                                        {
                                            SQLExpr = "SELECT TR_Local_Carga, TR_Fecha_Carga, TR_Hora_Carga, TR_Local_Descarga, TR_Fecha_Descarga, TR_Expedicion, TR_Matricula FROM TBO_" + Year + "TFACTURA WHERE TR_Id_Tienda=@TiendaID and TR_Id_Factura=@IdFactura";

                                            using (SqlClient.SqlConnection SGFTicketsConnection3 = new SqlClient.SqlConnection(SGFTicketsConnectionString))
                                            {
                                                SGFTicketsConnection3.Open();

                                                SqlClient.SqlCommand SQLCMD3 = new SqlClient.SqlCommand(SQLExpr, SGFTicketsConnection3);
                                                SQLCMD3.CommandTimeout = 500;
                                                SQLCMD3.Parameters.AddWithValue("@TiendaID", tiendaID);
                                                SQLCMD3.Parameters.AddWithValue("@IdFactura", SGFTicketsReaderInvoice["FD_IdFactura"]);

                                                using (SqlClient.SqlDataReader SGFTicketsReaderTFactura = SQLCMD3.ExecuteReader())
                                                {
                                                    if (SGFTicketsReaderTFactura.Read())
                                                    {
                                                        //order, delivery, vehicle and location
                                                        TR_Local_Carga = SGFTicketsReaderTFactura["TR_Local_Carga"].ToString();
                                                        TR_Fecha_Carga = SGFTicketsReaderTFactura["TR_Fecha_Carga"].ToString();
                                                        TR_Hora_Carga = SGFTicketsReaderTFactura["TR_Hora_Carga"].ToString();
                                                        TR_Local_Descarga = SGFTicketsReaderTFactura["TR_Local_Descarga"].ToString();
                                                        TR_Fecha_Descarga = SGFTicketsReaderTFactura["TR_Fecha_Descarga"].ToString();
                                                        TR_Expedicion = SGFTicketsReaderTFactura["TR_Expedicion"].ToString();
                                                        TR_Matricula = SGFTicketsReaderTFactura["TR_Matricula"].ToString();
                                                    }
                                                }
                                            }
                                        }

                                        if (!ListInvoice.ContainsKey(IdReceipt))
                                        {
                                            ListInvoice.Add(IdReceipt, new cInvoiceHeader()
                                            {
                                                RECEIPT_ID = IdReceipt,
                                                STORE_NUMBER = Convert.ToInt32(tiendaID),
                                                FACTURA_ID = FACTURA_ID,
                                                TR_Local_Carga = TR_Local_Carga,
                                                TR_Fecha_Carga = TR_Fecha_Carga,
                                                TR_Hora_Carga = TR_Hora_Carga,
                                                TR_Local_Descarga = TR_Local_Descarga,
                                                TR_Fecha_Descarga = TR_Fecha_Descarga,
                                                TR_Expedicion = TR_Expedicion,
                                                TR_Matricula = TR_Matricula,
                                                FC_CNombre = SGFTicketsReaderArticle["FC_CNombre"].ToString(),
                                                FC_CDireccion = SGFTicketsReaderArticle["FC_CDireccion"].ToString(),
                                                FC_CNumDocumento = SGFTicketsReaderArticle["FC_CNumDocumento"].ToString(),
                                                FC_CNumPostal = SGFTicketsReaderArticle["FC_CNumPostal"].ToString(),
                                                FC_CPoblacion = SGFTicketsReaderArticle["FC_CPoblacion"].ToString(),
                                                FC_CProvincia = SGFTicketsReaderArticle["FC_CProvincia"].ToString(),
                                                FC_CPais = SGFTicketsReaderArticle["FC_CPais"].ToString(),
                                                FC_CTelefono = SGFTicketsReaderArticle["FC_CTelefono"].ToString(),
                                                FC_Unidades = Convert.ToDecimal(SGFTicketsReaderArticle["FC_Unidades"]),
                                                FC_Importe = Convert.ToDecimal(SGFTicketsReaderArticle["FC_Importe"]),
                                                FC_Descuento = Convert.ToDecimal(SGFTicketsReaderArticle["FC_Descuento"]),
                                                FC_BImponible = Convert.ToDecimal(SGFTicketsReaderArticle["FC_BImponible"]),
                                                FC_ImpIVA = Convert.ToDecimal(SGFTicketsReaderArticle["FC_ImpIVA"]),
                                                FC_Total = Convert.ToDecimal(SGFTicketsReaderArticle["FC_Total"]),
                                                FC_Fecha = Convert.ToDateTime(SGFTicketsReaderArticle["FC_Fecha"]).ToString("dd-MM-yyyy"),
                                            });
                                        }
                                    }
                                }
                            }
                            // One found invoice row ends the loop, even when its header row was
                            // missing and FACTURA_ID stayed 0.
                            break;
                        }
                        else
                        {
                            // No row this year: try the next year's table once, stopping when it
                            // doesn't exist.
                            Year = (Convert.ToInt32(Year) + 1).ToString();
                            if (DatabaseTools.SQLTableExists(SGFTicketsConnectionString, "TBO_" + Year + (isCredit ? "DCREDITO" : "DFACTURA")) == false)
                            {
                                break;
                            }
                        }
                    }
                }
            }
            return FACTURA_ID;
        }

        /// <summary>
        /// Finds a warehouse document by transaction ID when that is above 0, otherwise by either
        /// identification text. It fills the store code and formats the reference with {0}
        /// workstation, {1} sequence and {2} store description. Outputs stay "" when nothing is
        /// found, and an exception leaves whatever was already set.
        /// </summary>
        public void GetReferenceFromDataWarehouse(ref long transactionID, string documentFormat1, string documentFormat2, string referenceFormat, out string documentInfo, out string reference, out string storeCode)
        {
            reference = "";
            documentInfo = "";
            storeCode = "";
            try
            {
                using (SqlClient.SqlConnection DatawarehouseConnection = new SqlClient.SqlConnection(DatawarehouseConnectionString))
                {
                    int WorkstationID = 0;
                    int SequenceNumber = 0;
                    int StoreID = 0;
                    string CalypsoDocumentID = "";
                    string originalDocument = "";

                    DatawarehouseConnection.Open();

                    string SQLExpr = "SELECT StoreID, WorkstationID, SequenceNumber, CalypsoDocumentID, TransactionID FROM CWIDocuments WHERE ";
                    // A negative transactionID also takes the identification path.
                    if (transactionID > 0)
                    {
                        SQLExpr += "TransactionID=@TransactionID";
                    }
                    else
                    {
                        SQLExpr += "@documentFormat1=Peltetor4DocumentIdentification COLLATE DATABASE_DEFAULT OR @documentFormat2=Peltetor4DocumentIdentification COLLATE DATABASE_DEFAULT"; // changed for all Calypso collations
                    }

                    SqlClient.SqlCommand SQLCMD = new SqlClient.SqlCommand(SQLExpr, DatawarehouseConnection) { CommandTimeout = 240 };
                    if (transactionID > 0)
                    {
                        SQLCMD.Parameters.AddWithValue("@TransactionID", transactionID);
                    }
                    else
                    {
                        SQLCMD.Parameters.AddWithValue("@documentFormat1", documentFormat1);
                        SQLCMD.Parameters.AddWithValue("@documentFormat2", documentFormat2);
                    }

                    using (SqlClient.SqlDataReader SQLReader = SQLCMD.ExecuteReader())
                    {
                        if (SQLReader.Read())
                        {
                            WorkstationID = Convert.ToInt32(SQLReader["WorkstationID"]);
                            SequenceNumber = Convert.ToInt32(SQLReader["SequenceNumber"]);
                            StoreID = Convert.ToInt32(SQLReader["StoreID"]);
                            CalypsoDocumentID = SQLReader["CalypsoDocumentID"].ToString();

                            // A DBNull column is not null, but its text is empty, so TryParse then
                            // leaves transactionID at 0. The ID is written back only when it came
                            // in as exactly 0.
                            if (transactionID == 0 && SQLReader["TransactionID"] != null)
                            {
                                long.TryParse(SQLReader["TransactionID"].ToString(), out transactionID);
                            }
                        }

                        SQLReader.Close();
                    }

                    if (StoreID > 0)
                    {
                        SQLCMD = new SqlClient.SqlCommand("SELECT Code, Description FROM Store WHERE ID=@StoreID", DatawarehouseConnection) { CommandTimeout = 240 };
                        SQLCMD.Parameters.AddWithValue("@StoreID", StoreID);
                        using (SqlClient.SqlDataReader SQLReader = SQLCMD.ExecuteReader())
                        {
                            if (SQLReader.Read())
                            {
                                storeCode = SQLReader["Code"].ToString();
                                originalDocument = SQLReader["Description"].ToString();
                            }

                            SQLReader.Close();
                        }
                    }

                    // All three parts are needed: "{2} RG {0} TR {1}" with 3, 1502 and store
                    // "Centre" gives "Centre RG 3 TR 1502".
                    if (WorkstationID > 0 && SequenceNumber > 0 && !string.IsNullOrEmpty(originalDocument))
                    {
                        reference = string.Format(referenceFormat, WorkstationID, SequenceNumber, originalDocument);
                    }
                    if (!string.IsNullOrEmpty(CalypsoDocumentID))
                    {
                        documentInfo = CalypsoDocumentID;
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Copies the warehouse store list (except ID 0) into the company Stores table, updating
        /// names and inserting new codes. It then deactivates and blocks company stores whose code
        /// the warehouse lacks. It returns false on any exception; changes already submitted by
        /// then stay saved.
        /// </summary>
        public bool SynchronizeStores()
        {
            Dictionary<string, string> stores = new Dictionary<string, string>();

            try
            {
                using (SqlClient.SqlConnection DatawarehouseConnection = new SqlClient.SqlConnection(DatawarehouseConnectionString))
                {
                    DatawarehouseConnection.Open();

                    string SQLExpr1 = "SELECT code, description FROM Store WHERE ID<>0";

                    SqlClient.SqlCommand SQLCMD = new SqlClient.SqlCommand(SQLExpr1, DatawarehouseConnection) { CommandTimeout = 240 };
                    using (SqlClient.SqlDataReader Reader = SQLCMD.ExecuteReader())
                    {
                        while (Reader.Read())
                        {
                            // A code that appears twice throws here, before anything in the
                            // company database changes.
                            stores.Add(Reader["code"].ToString(), Reader["description"].ToString());
                        }
                    }
                }

                // New stores join the family with the lowest ID; First throws when there are no
                // families, which returns false.
                int familyID = CompanyDatabase.Families.OrderBy(f => f.ID).Select(f => f.ID).First();

                foreach (string storeCode in stores.Keys)
                {
                    DorneTia.Store store = CompanyDatabase.Stores.Where(s => s.Code == storeCode).SingleOrDefault();

                    if (store != null)
                    {
                        //update
                        store.Designation = stores[storeCode];

                        // Reactivates only stores this method had blocked; a store deactivated
                        // without being blocked stays inactive.
                        if (store.IsBlocked == true)
                        {
                            store.IsActive = true;
                        }
                        store.IsBlocked = false;
                    }
                    else
                    {
                        //insert
                        CompanyDatabase.Stores.InsertOnSubmit(new DorneTia.Store()
                        {
                            Code = storeCode,
                            Designation = stores[storeCode],
                            IsActive = true,
                            IsBlocked = false,
                            FamilyID = familyID
                        });
                    }
                }

                // Inserts and updates are saved before the blocking pass, which enumerates Stores
                // from the database.
                CompanyDatabase.SubmitChanges();

                foreach (var store in CompanyDatabase.Stores)
                {
                    // Every store whose code is missing from the warehouse list is blocked,
                    // including stores created only in the company database.
                    if (!stores.ContainsKey(store.Code))
                    {
                        store.IsActive = false;
                        store.IsBlocked = true;
                    }
                }

                CompanyDatabase.SubmitChanges();
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Builds the printable form of one source document. It resolves the currency, looks up the
        /// linked SGF document header, loads the company's layout, binds one row per detail line
        /// with its tax letter, fills the header and footer fields, and runs the report.
        /// </summary>
        public ActReports.ActiveReport CreateOriginalDocumentReport(string reportName, ResourceTools.cResource Resource, int companyNumber, cDocumentHeader document, cDocumentDetails documentDetails)
        {
            ActReports.ActiveReport rpt = new ActReports.ActiveReport();

            List<cTaxLetter> listTaxLetters = new List<cTaxLetter>();

            // An unknown or empty currency code falls back to the local currency; Single throws if
            // that currency is missing too.
            var documentCurrency = CompanyDatabase.Currencies.Where(c => c.CurrencyCode == document.CurrencyCode).SingleOrDefault();
            if (documentCurrency == null)
            {
                documentCurrency = CompanyDatabase.Currencies.Where(c => c.ID == this.generalConfiguration.LocalCurrencyID).Single();
            }

            SGF.DocumentHeader documentHeader = null;

            // Original MWI headers are looked up by their identification text, the others through
            // CWIDocuments by transaction ID; both can give null, which SetReportContent allows
            // for.
            if (document.Source == eMWIDocumentSource.OriginalMWI)
            {
                documentHeader = GetPeltetorDocumentFromIdentification(document.Peltetor4DocumentIdentification);
            }
            else
            {
                documentHeader = GetPeltetorDocumentFromTransaction(document.TransactionID);
            }

            Web.ReportTools.ReportMethods RM = new Web.ReportTools.ReportMethods();
            RM.LoadLayout(rpt, PathTools.GetFullReportName(PathTools.eContentType.DocumentTemplates, companyNumber, reportName, false));

            rpt.Document.Printer.PrinterName = "";
            // GetTaxLetter fills listTaxLetters as a side effect, and ToList forces that to happen
            // before SetReportContent reads the list.
            var query = documentDetails.Get().Select(dd => new
            {
                dd,
                taxLetter = GetTaxLetter(ref listTaxLetters, dd.TaxFeeCode, dd.TaxPercentage, dd.ExtendedAmountBeforeTax, dd.TaxAmount)
            })
            .Select(a => new
            {
                num_artigo = a.dd.ArticleCode,
                designacao_artigo = a.dd.ArticleDescription,
                artigo_alternativo = a.dd.ArticleDescription,
                unidade = a.dd.UnitOfMeasuresCode,
                iva_letra = a.taxLetter,
                preco = Global.GetFormatedValue(a.dd.ActualSalesUnitPrice, documentCurrency.ArticleDecimals, true),
                desconto = Global.GetFormatedPercentage(a.dd.DiscountPercentage),
                imposto = Global.GetFormatedPercentage(0f),
                quantidade = Global.GetFormatedValue(a.dd.OriginalQuantity, generalConfiguration.QuantityNumberOfDecimals, true),
                valor_ilíquido = Global.GetFormatedValue(a.dd.ExtendedAmountBeforeTax, documentCurrency.ArticleDecimals, true),
                valor_imposto = Global.GetFormatedValue(a.dd.TaxAmount, documentCurrency.ArticleDecimals, true),
                valor_liquido = Global.GetFormatedValue(a.dd.OriginalQuantity * a.dd.ActualSalesUnitPrice, documentCurrency.ArticleDecimals, true)
            }).ToList();

            rpt.DataSource = query;
            rpt.Restart();
            ResourceTools.SetResource(Resource, rpt);

            // Runs after the data source is set, because it needs the tax letters collected while
            // building the rows.
            SetReportContent(Resource, document, documentHeader, documentCurrency, listTaxLetters, rpt);

            rpt.Run(false);
            return rpt;
        }

        /// <summary>
        /// Lines are grouped by percentage alone. The first new percentage gets "A", the next "B",
        /// so lines at 23, 6 and 23 get A, B, A. A's totals then add both 23% lines, and the fee
        /// code comes from the first line with that rate.
        /// </summary>
        private string GetTaxLetter(ref List<cTaxLetter> listTaxLetters, string taxFeeCode, decimal percentage, decimal extendedAmountBeforeTax, decimal taxAmount)
        {
            // Each percentage is added once, so SingleOrDefault finds at most one entry.
            var taxLetter = listTaxLetters.SingleOrDefault(tl => tl.Percentage == percentage);
            if (taxLetter == null)
            {
                taxLetter = new cTaxLetter()
                {
                    Letter = ((char)('A' + listTaxLetters.Count())).ToString(),
                    TaxFeeCode = taxFeeCode,
                    Percentage = percentage
                };
                listTaxLetters.Add(taxLetter);
            }

            // Totals add up for every line using this letter and feed the report's tax summary.
            taxLetter.ExtendedAmountBeforeTax += extendedAmountBeforeTax;
            taxLetter.TaxAmount += taxAmount;

            return taxLetter.Letter;
        }

        /// <summary>
        /// One row of the report's tax summary: a letter per distinct rate with its taxable and tax
        /// totals.
        /// </summary>
        private class cTaxLetter
        {
            public string Letter;
            public string TaxFeeCode;
            public decimal Percentage;
            public decimal ExtendedAmountBeforeTax;
            public decimal TaxAmount;
        }

        /// <summary>
        /// Fills every named field of the report layout from the header, the linked SGF document
        /// header, the store's service zone and the tax letters. Fields without data are set to ""
        /// explicitly, so the layout's placeholder text is replaced.
        /// </summary>
        private void SetReportContent(ResourceTools.cResource Resource, cDocumentHeader document, SGF.DocumentHeader documentHeader, SGF.Currency documentCurrency, List<cTaxLetter> listTaxLetters, ActReports.ActiveReport rpt)
        {
            Web.ReportTools.ReportMethods RM = new ReportTools.ReportMethods();

            // Single throws when the store code is missing from the company database.
            var store = CompanyDatabase.Stores.Single(s => s.Code == document.StoreCode);
            SGF.ServiceZone serviceZone = null;
            if (store.ServiceZoneID.HasValue)
            {
                serviceZone = CompanyDatabase.ServiceZones.Single(sz => sz.ID == store.ServiceZoneID);
            }

            //The alignments must be set to left in the design for the following code to work!
            RM.SetReportLabelContent(rpt, "lblValueFormat", Global.GetValueStringFormat(documentCurrency.DocumentDecimals));
            RM.SetReportLabelContent(rpt, "lblDocumentIsDeleted", "False");
            RM.SetReportTextBoxContent(rpt, "txtTR", document.SequenceNumber.ToString(), false);
            RM.SetReportTextBoxContent(rpt, "txtRG", document.WorkStationID.ToString(), false);

            if (serviceZone != null)
            {
                RM.SetReportTextBoxContent(rpt, "txtServiceZoneDocumentHeader", serviceZone.DocumentsHeader, false);
            } else
            {
                RM.SetReportTextBoxContent(rpt, "txtServiceZoneDocumentHeader", "", false);
            }

            // The invoice or credit wording follows IsCredit, formatted with an empty argument.
            var rptDocType = "";            

            if (document.IsCredit)
            {
                rptDocType = Resource.GetFormatedString("MWICurrentAccountCreditFormat", new object[] { ""});
            }
            else
            {
                rptDocType = Resource.GetFormatedString("MWICurrentAccountInvoiceFormat", new object[] { "" });
            }

            RM.SetReportTextBoxContent(rpt, "txtDocumentTypeDesignation", rptDocType + " " + Resource.GetString("PrintDocumentNumber"), false);
            // Prints the Calypso ID when known, otherwise "workstation / sequence".
            RM.SetReportTextBoxContent(rpt, "txtDocumentNumber", document.OriginalDocument, false);
            RM.SetReportTextBoxContent(rpt, "txtDocumentTotalHeader", Global.GetFormatedValue(document.DocTotal, documentCurrency.DocumentDecimals, true) + " "+documentCurrency.CurrencyCode, false);
            // BeginDateTime must be set; Value throws on null.
            RM.SetReportTextBoxContent(rpt, "txtDocumentDate", document.BeginDateTime.Value.ToShortDateString(), false);
            RM.SetReportLabelContent(rpt, "lblDocumentDueDateOrDelivery", "");
            RM.SetReportTextBoxContent(rpt, "txtDocumentDueDateOrDelivery", "", false);
            RM.SetReportTextBoxContent(rpt, "txtStore", store.Designation, false);

            // Label and value lines are built in pairs, so every label added must be matched by
            // one value line or the two columns stop lining up.
            StringBuilder information = new StringBuilder();
            StringBuilder informationValues = new StringBuilder();            

            RM.SetReportLabelContent(rpt, "lblEntityNumber", "");
            RM.SetReportTextBoxContent(rpt, "txtEntityNumber", "", false);

            RM.SetReportLabelContent(rpt, "lblSalesPerson", "");
            RM.SetReportTextBoxContent(rpt, "txtSalesPerson", "", false);

            RM.SetReportTextBoxContent(rpt, "txtDocumentShippingType", "", false);

            RM.SetReportLabelContent(rpt, "lblDocumentPaymentCondition", "");
            RM.SetReportTextBoxContent(rpt, "txtDocumentPaymentCondition", "", false);

            RM.SetReportTextBoxContent(rpt, "txtDocumentLoadLocation", "", false);
            RM.SetReportLabelContent(rpt, "lblDocumentLoadDateTime", "Data/hora");
            RM.SetReportTextBoxContent(rpt, "txtDocumentLoadDateTime", "", false);
            RM.SetReportTextBoxContent(rpt, "txtDocumentLoadVehicleLicensePlate", "", false);
            RM.SetReportTextBoxContent(rpt, "txtDocumentUnloadAddress", "", false);
            RM.SetReportTextBoxContent(rpt, "txtDocumentUnloadZipCode", "", false);
            RM.SetReportTextBoxContent(rpt, "txtDocumentUnloadLocation", "", false);
            RM.SetReportTextBoxContent(rpt, "txtDocumentUnloadCountry", "", false);
            RM.SetReportTextBoxContent(rpt, "txtDocumentUnloadDateTime", "", false);

            string taxPayerID = document.EntityTaxPayerID;

            RM.SetReportTextBoxContent(rpt, "txtEntityTaxPayerID", taxPayerID, false);

            // The tax payer line is added only when there is one.
            if (taxPayerID.Length > 0)
            {
                information.AppendLine(Resource.GetString("PrintEntityTaxPayerID"));
                informationValues.AppendLine(taxPayerID);
            }

            if (documentHeader != null)
            {
                if (documentHeader.ShippingTypeID.HasValue)
                {
                    var shippingType = CompanyDatabase.ShippingTypes.Single(st => st.ID == documentHeader.ShippingTypeID);
                    information.AppendLine(Resource.GetString("PrintDocumentShippingType"));
                    informationValues.AppendLine(shippingType.Designation);
                    RM.SetReportTextBoxContent(rpt, "txtDocumentShippingType", shippingType.Designation, false);
                }

                if (!string.IsNullOrEmpty(documentHeader.LoadAddress))
                {
                    // The load address goes only into its own field, not into the information
                    // lines.
                    RM.SetReportTextBoxContent(rpt, "txtDocumentLoadAddress", documentHeader.LoadAddress, false);
                }

                // A load location line is added when either the location or the load date exists,
                // with "" standing in for a missing location.
                if (!string.IsNullOrEmpty(documentHeader.LoadLocation) || documentHeader.LoadDateTime.HasValue)
                {
                    information.AppendLine(Resource.GetString("PrintDocumentLoadLocation"));
                    informationValues.AppendLine(documentHeader.LoadLocation ?? "");
                    RM.SetReportTextBoxContent(rpt, "txtDocumentLoadLocation", (documentHeader.LoadLocation ?? ""), false);
                }

                if (documentHeader.LoadDateTime.HasValue)
                {
                    information.AppendLine(Resource.GetString("PrintDocumentLoadDateTime"));
                    informationValues.AppendLine(documentHeader.LoadDateTime.Value.ToShortDateString() + " " + documentHeader.LoadDateTime.Value.ToShortTimeString());
                    RM.SetReportTextBoxContent(rpt, "txtDocumentLoadDateTime", documentHeader.LoadDateTime.Value.ToShortDateString() + " " + documentHeader.LoadDateTime.Value.ToShortTimeString(), false);
                }

                if (!string.IsNullOrEmpty(documentHeader.LoadVehicleLicensePlate))
                {
                    information.AppendLine(Resource.GetString("PrintDocumentLoadVehicleLicensePlate"));
                    informationValues.AppendLine(documentHeader.LoadVehicleLicensePlate);
                    RM.SetReportTextBoxContent(rpt, "txtDocumentLoadVehicleLicensePlate", documentHeader.LoadVehicleLicensePlate, false);
                }


                if (!string.IsNullOrEmpty(documentHeader.UnloadAddress))
                {
                    information.AppendLine(Resource.GetString("PrintDocumentUnloadAddress"));

                    // Builds the unload block as address, then zip code, then country code, each
                    // on its own line, skipping a part that is empty.
                    string personalInfo = documentHeader.UnloadAddress;
                    if ((personalInfo.Length > 0) && (documentHeader.UnloadZipCode.Length > 0))
                    {
                        personalInfo = personalInfo + System.Environment.NewLine + documentHeader.UnloadZipCode;
                    }
                    string CountryCode = "";
                    if ((personalInfo.Length > 0))
                    {
                        if (documentHeader.UnloadCountryID.HasValue)
                        {
                            CountryCode = CompanyDatabase.Countries.Single(c => c.ID == documentHeader.UnloadCountryID).Code;
                            personalInfo = personalInfo + System.Environment.NewLine + CountryCode;
                        }
                    }

                    informationValues.AppendLine(personalInfo);

                    RM.SetReportTextBoxContent(rpt, "txtDocumentUnloadAddress", documentHeader.UnloadAddress, false);
                    RM.SetReportTextBoxContent(rpt, "txtDocumentUnloadZipCode", documentHeader.UnloadZipCode, false);
                    RM.SetReportTextBoxContent(rpt, "txtDocumentUnloadCountryCode", CountryCode, false);
                }

                if (documentHeader.UnloadDateTime.HasValue)
                {
                    information.AppendLine(Resource.GetString("PrintDocumentLoadDateTime"));
                    informationValues.AppendLine(documentHeader.UnloadDateTime.Value.ToShortDateString() + " " + documentHeader.UnloadDateTime.Value.ToShortTimeString());
                    RM.SetReportTextBoxContent(rpt, "txtDocumentUnloadDateTime", documentHeader.UnloadDateTime.Value.ToShortDateString() + " " + documentHeader.UnloadDateTime.Value.ToShortTimeString(), false);
                }
            }

            RM.SetReportTextBoxContent(rpt, "txtDocumentHeaderInformationLabels", information.ToString(), false);
            RM.SetReportTextBoxContent(rpt, "txtDocumentHeaderInformation", informationValues.ToString(), false);

            // Entity fields come from the linked document header; without one they are all
            // cleared.
            if (documentHeader != null)
            {
                DorneTia.Country country = CompanyDatabase.Countries.SingleOrDefault(c => c.ID == documentHeader.EntityCountryID);

                RM.SetReportTextBoxContent(rpt, "txtEntityName", documentHeader.EntityName, false);
                RM.SetReportTextBoxContent(rpt, "txtEntityAddress", documentHeader.EntityAddress, false);
                RM.SetReportTextBoxContent(rpt, "txtEntityZipCode", documentHeader.EntityZipCode, false);
                RM.SetReportTextBoxContent(rpt, "txtEntityLocation", documentHeader.EntityLocation, false);
                RM.SetReportTextBoxContent(rpt, "txtEntityCountry", country.Designation, false);

                // Packs address, zip code with location, and country into one three-line field.
                RM.SetReportTextBoxContent(rpt, "txtEntityAddresswithZipCodeLocationAndCountry", string.Format("{0}\n{1} {2}\n{3}", documentHeader.EntityAddress, documentHeader.EntityZipCode, documentHeader.EntityLocation, country.Designation), false);

                if (documentHeader.EntityAreaID.HasValue)
                {
                    RM.SetReportTextBoxContent(rpt, "txtEntityAreaCode", CompanyDatabase.Areas.Single(a => a.ID == documentHeader.EntityAreaID).AreaCode, false);
                }
                else
                {
                    RM.SetReportTextBoxContent(rpt, "txtEntityAreaCode", "", false);
                }
            }
            else
            {
                RM.SetReportTextBoxContent(rpt, "txtEntityName", "", false);
                RM.SetReportTextBoxContent(rpt, "txtEntityAddress", "", false);
                RM.SetReportTextBoxContent(rpt, "txtEntityZipCode", "", false);
                RM.SetReportTextBoxContent(rpt, "txtEntityLocation", "", false);
                RM.SetReportTextBoxContent(rpt, "txtEntityCountry", "", false);

                RM.SetReportTextBoxContent(rpt, "txtEntityAddresswithZipCodeLocationAndCountry", "", false);
                RM.SetReportTextBoxContent(rpt, "txtEntityAreaCode", "", false);
            }

            string taxLetters = "";
            string taxFeeCodes = "";
            string taxableValues = "";
            string taxValues = "";
            // One text line per tax letter in creation order, so the four columns line up row by
            // row.
            foreach (var t in listTaxLetters)
            {
                taxLetters = taxLetters + t.Letter + "\n";
                taxFeeCodes = taxFeeCodes + t.TaxFeeCode + " ";
                taxFeeCodes = taxFeeCodes + Global.GetFormatedPercentage(t.Percentage, "%") + "\n";
                taxableValues = taxableValues + Global.GetFormatedValue(t.ExtendedAmountBeforeTax, documentCurrency.DocumentDecimals, true) + "\n";
                taxValues = taxValues + Global.GetFormatedValue(t.TaxAmount, documentCurrency.DocumentDecimals, true) + "\n";
            }

            RM.SetReportTextBoxContent(rpt, "txtDocumentTotalDetailsTaxesLetters", taxLetters, false);
            RM.SetReportTextBoxContent(rpt, "txtDocumentTotalDetailsTaxes", taxFeeCodes, false);
            RM.SetReportTextBoxContent(rpt, "txtDocumentTotalDetailsWithoutTaxesAffected", taxableValues, false);
            RM.SetReportTextBoxContent(rpt, "txtDocumentTotalDetailsWithTaxes", taxValues, false);

            //Always insert the rows to be more comfortable
            RM.SetReportLabelContent(rpt, "lblDocumentTotalHandlingShippingWithoutTaxes", "");
            RM.SetReportTextBoxContent(rpt, "txtDocumentTotalHandlingShippingWithoutTaxes", "", false);

            RM.SetReportLabelContent(rpt, "lblDocumentTotalToTransport", Resource.GetFormatedString("PrintDocumentTotalTransportedFormat", new object[] { documentCurrency.CurrencyCode }));
            RM.SetReportLabelContent(rpt, "lblDocumentTotal", Resource.GetFormatedString("PrintDocumentTotalFormat", new object[] { documentCurrency.CurrencyCode }));

            // The before-discount total is rebuilt as net amount plus discount.
            RM.SetReportTextBoxContent(rpt, "txtDocumentTotalWithoutTaxesBeforeDiscounts", Global.GetFormatedValue(document.TransactionNetAmount + document.ExtendedDiscountAmount, documentCurrency.DocumentDecimals, true), false);
            RM.SetReportTextBoxContent(rpt, "txtDocumentTotalDiscountsWithoutTaxes", Global.GetFormatedValue(document.ExtendedDiscountAmount, documentCurrency.DocumentDecimals, true), false);
            // The document-level discount is always printed as 0.
            RM.SetReportLabelContent(rpt, "lblDocumentTotalDocumentDiscountValueWithoutTaxesOrRetemption", Resource.GetFormatedString("PrintDocumentTotalDocumentDiscountValueWithoutTaxes", new object[] { 0.ToString(Global.GetPercentageStringFormat()) }));
            RM.SetReportTextBoxContent(rpt, "txtDocumentTotalDocumentDiscountValueWithoutTaxesOrRetemption", Global.GetFormatedValue(0d, documentCurrency.DocumentDecimals, true), false);
            RM.SetReportTextBoxContent(rpt, "txtDocumentTotalWithoutTaxesAfterDiscounts", Global.GetFormatedValue(document.TransactionNetAmount, documentCurrency.DocumentDecimals, true), false);
            RM.SetReportTextBoxContent(rpt, "txtDocumentTotalHandlingShippingWithoutTaxes", Global.GetFormatedValue(0d, documentCurrency.DocumentDecimals, true), false);
            RM.SetReportTextBoxContent(rpt, "txtDocumentTotalTaxesApplied", Global.GetFormatedValue(document.TransactionTaxAmount, documentCurrency.DocumentDecimals, true), false);
            RM.SetReportTextBoxContent(rpt, "txtDocumentFinalTotal", Global.GetFormatedValue(document.DocTotal, documentCurrency.DocumentDecimals, true), false);

            RM.SetReportTextBoxContent(rpt, "txtPrintCopyInformation", Resource.GetString("PrintDocumentCopy1") + " " + Resource.GetString("DocumentSecondPrintInformation"), false);

            RM.SetReportLabelContent(rpt, "lblPageFooterCertificationInfo", Resource.GetString("PrintProcessedByComputer"));

            StringBuilder legalInformation = new StringBuilder();

            if (serviceZone != null)
            {
                RM.SetReportTextBoxContent(rpt, "txtServiceZoneDocumentFooter", serviceZone.DocumentsFooter, false);
                if (document.IsCredit)
                {
                    legalInformation.AppendLine(serviceZone.LegalInformationOnCreditDocuments);
                }
                else
                {
                    // "{0}" in the standard legal text is replaced with the document's date.
                    legalInformation.AppendLine(serviceZone.LegalInformationOnStandardDocuments.Replace("{0}", document.BeginDateTime.Value.ToShortDateString()));
                }
            }
            else
            {
                RM.SetReportTextBoxContent(rpt, "txtServiceZoneDocumentFooter", "", false);
            }

            RM.SetReportTextBoxContent(rpt, "txtLegalInformation", legalInformation.ToString(), false);

            string registeredOrNot = "PrintRegisteredApplicationCopyright";
            if (ApplicationInfo.Registration.Status != cApplicationInfo.eStatus.FullRegistered)
            {
                registeredOrNot = "PrintDemoApplicationCopyright";
            }

            string copyrightString = Resource.GetFormatedString(registeredOrNot, new object[] { Resource.GetString("ApplicationName"), ApplicationInfo.Version.Major, ApplicationInfo.Version.Minor, ApplicationInfo.Version.Build, ApplicationInfo.Registration.SerialNumber, ApplicationInfo.Registration.TaxPayerID });
            RM.SetReportLabelContent(rpt, "lblPageFooterApplicationCopyright", copyrightString);
        }

        /// <summary>
        /// Reads the identification text stored for a transaction in CWIDocuments and finds the
        /// matching SGF document header. Any failure, including no CWIDocuments row, gives null.
        /// </summary>
        private SGF.DocumentHeader GetPeltetorDocumentFromTransaction(long transactionID)
        {
            SGF.DocumentHeader result = null;

            if (transactionID > 0)
            {
                try
                {
                    using (SqlClient.SqlConnection DatawarehouseConnection = new SqlClient.SqlConnection(DatawarehouseConnectionString))
                    {
                        DatawarehouseConnection.Open();

                        string SQLExpr = "SELECT Peltetor4DocumentIdentification FROM CWIDocuments WHERE TransactionID=@transactionID";

                        SqlClient.SqlCommand SQLCMD = new SqlClient.SqlCommand(SQLExpr, DatawarehouseConnection) { CommandTimeout = 240 };
                        SQLCMD.Parameters.AddWithValue("@TransactionID", transactionID);
                        string docInfo = SQLCMD.ExecuteScalar().ToString();

                        if (!string.IsNullOrEmpty(docInfo))
                        {
                            // The text must have exactly three space-separated parts: type code,
                            // number and year.
                            var documentInfo = docInfo.Split(' ');
                            int documentYear;
                            string documentNumber;
                            if (documentInfo.Length == 3)
                            {
                                // The type code is upper-cased here, but not in
                                // GetPeltetorDocumentFromIdentification.
                                var documentType = CompanyDatabase.DocumentTypes.SingleOrDefault(dt => dt.Code == documentInfo[0].ToUpper());
                                if (documentType != null && Int32.TryParse(documentInfo[2], out documentYear))
                                {
                                    documentNumber = documentInfo[1];
                                    // A number such as "A/123" splits at the first slash into
                                    // serial "A" and number 123; a slash at position 0 counts as
                                    // no slash, and the whole text is then matched against
                                    // DocumentNumber.
                                    int slashPosition = documentNumber.IndexOf("/");
                                    if (slashPosition > 0)
                                    {
                                        long documentNumberPartNumber = Convert.ToInt64(documentNumber.Substring(slashPosition + 1));
                                        string documentNumberPartSerial = documentNumber.Substring(0, slashPosition);
                                        result = CompanyDatabase.DocumentHeaders.SingleOrDefault(dh => dh.DocumentTypeID == documentType.ID && dh.DocumentNumberPartNumber == documentNumberPartNumber && dh.DocumentNumberPartSerial == documentNumberPartSerial && dh.DocumentYear == documentYear);
                                    }
                                    else
                                    {
                                        result = CompanyDatabase.DocumentHeaders.SingleOrDefault(dh => dh.DocumentTypeID == documentType.ID && dh.DocumentNumber == documentNumber && dh.DocumentYear == documentYear);
                                    }
                                }
                            }
                        }
                    }
                }
                catch { }
            }

            return result;
        }

        /// <summary>
        /// Finds the SGF document header named by a three-part identification text. It returns null
        /// for any other number of parts or an unknown type. A year that doesn't parse becomes 0,
        /// and FirstOrDefault takes the first header when several match.
        /// </summary>
        private SGF.DocumentHeader GetPeltetorDocumentFromIdentification(string documentIdentification)
        {
            var docInfo = documentIdentification.Split(' ');
            int documentYear;
            string documentNumber;
            SGF.DocumentHeader result = null;


            if (docInfo.Length != 3)
            {
                return null;
            }

            documentNumber = docInfo[1];
            Int32.TryParse(docInfo[2], out documentYear);

            var documentType = CompanyDatabase.DocumentTypes.SingleOrDefault(dt => dt.Code == docInfo[0]);
            if (documentType != null)
            {
                result = CompanyDatabase.DocumentHeaders.FirstOrDefault(dh => dh.DocumentTypeID == documentType.ID && dh.DocumentNumber == documentNumber && dh.DocumentYear == documentYear);
            }

            return result;
        }
    }
}
