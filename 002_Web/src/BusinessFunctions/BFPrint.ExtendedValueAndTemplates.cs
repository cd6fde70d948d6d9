/*
 * Turns an amount into words for printed documents, renders text as a bitmap, fills drop-down
 * lists with active templates from the company database, wraps and counts text lines, and writes a
 * document's tax summary into report text boxes. ExtendedValue drives the amount-in-words path: it
 * splits the number into zero-padded three-digit groups with StrZeroForExtendedValue. It passes
 * each group, from millions down to cents, to ConvertExtendedValue, which appends words from the
 * resource set to the shared extendedStr field. ExtendedValue resets extendedStr and currency
 * before each run, so ConvertExtendedValue relies on being called through it, in group order. The
 * document and request template fillers treat a null flag as no filter and a value as a required
 * match, then replace the list items with the matches sorted by text.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web.UI.WebControls;
using DataDynamics.ActiveReports.Document;
using Web;
using DorneTia;

namespace Web.BusinessFunctions
{
    public partial class BFPrint
    {
        /// <summary>
        /// Spells out an amount up to 999,999,999 in words, using the integer currency names for
        /// the whole part and the decimal names for the cents, and returns an empty string when
        /// nothing was written. Example: for 1250.75 the thousands group 001 gives the thousand
        /// word alone, and 250 gives the 2Hundred word, the joining word, the 5Ten word and the
        /// plural currency. Then come the joining word, the 7Ten word, the joining word, the Unit5
        /// word and the plural decimal name.
        /// </summary>
        private string ExtendedValue(ResourceTools.cResource Resource, double number, string singularInteger, string pluralInteger, string singularDecimal, string pluralDecimal)
        {
            // Above 999,999,999 the amount would need the billions digit, which the split below
            // never reads, so no words are produced.
            if (number > 999999999)
                return "";
            else
            {
                // extendedStr and currency are instance fields that ConvertExtendedValue reads and
                // appends to, so they are reset here before each conversion.
                extendedStr = "";
                currency = new string[] { singularInteger, pluralInteger };

                // The padded text has 13 characters: ten integer digits, a decimal separator and
                // two decimals. For example 1250.75 becomes 0000001250.75, so index 0 is the
                // billions digit and the next three groups of three are millions (000), thousands
                // (001) and units (250).
                string text = StrZeroForExtendedValue(number, 13, 2);
                pp1 = text.Substring(1, 3);
                pp2 = text.Substring(4, 3);
                pp3 = text.Substring(7, 3);
                // Cents come from the fractional part rather than the formatted text;
                // Convert.ToInt64 rounds the product, so 0.75 × 100 lands on 75 even with
                // floating-point error, and the result is padded to 075 to fit the three-digit
                // group converter.
                long cents = Convert.ToInt64((number - (long)number) * 100);
                pp4 = StrZeroForExtendedValue(cents, 3);

                // Groups are converted from largest to smallest because each call appends to
                // extendedStr.
                ConvertExtendedValue(Resource, pp1, 1, singularDecimal, pluralDecimal);
                ConvertExtendedValue(Resource, pp2, 2, singularDecimal, pluralDecimal);
                // When a higher group was written and units follow without cents, the joining word
                // goes between them; when cents exist, the joining word is placed before the cents
                // instead.
                if ((ValForExtendedValue(pp1) != 0) || (ValForExtendedValue(pp2) != 0))
                {
                    if ((ValForExtendedValue(pp3) != 0) && (ValForExtendedValue(pp4) == 0))
                        extendedStr = extendedStr + " " + Resource.GetString("DocumentPrintExtendedAnd");
                }
                ConvertExtendedValue(Resource, pp3, 3, singularDecimal, pluralDecimal);
                // A round amount such as 2,000,000 makes the units group return early, so the
                // plural currency name is appended here; with no integer part at all no currency
                // name is written.
                if ((pp3 == "000") && (ValForExtendedValue(pp1 + pp2) != 0))
                    extendedStr = extendedStr + " " + currency[1];
                // The joining word before cents is used only when there is an integer part, so
                // 0.50 reads as the cents words alone.
                if ((ValForExtendedValue(pp4) != 0) && ((long)number > 0))
                    extendedStr = extendedStr + " " + Resource.GetString("DocumentPrintExtendedAnd");
                ConvertExtendedValue(Resource, pp4, 4, singularDecimal, pluralDecimal);

                // Every append begins with a space, so the leading one is cut off; text of one
                // character or less yields an empty string.
                if (extendedStr.Length > 1)
                    return extendedStr.Substring(1, extendedStr.Length - 1);
                else
                    return "";
            }
        }

        /// <summary>
        /// Converts a group with empty decimal names, which only matter when largeness is 4.
        /// </summary>
        private void ConvertExtendedValue(ResourceTools.cResource Resource, string part0, int largeness)
        {
            ConvertExtendedValue(Resource, part0, largeness, "", "");
        }

        /// <summary>
        /// Appends the words for one three-digit group to extendedStr: hundreds, then either a
        /// 10–19 word or a tens word, then units, each joined to an earlier word of the group by
        /// the DocumentPrintExtendedAnd text. It ends with the scale word chosen by largeness: 1
        /// millions, 2 thousands, 3 integer currency, 4 decimal names.
        /// </summary>
        private void ConvertExtendedValue(ResourceTools.cResource Resource, string part0, int largeness, string decimal1, string decimal2)
        {
            // An all-zero group adds nothing, not even its scale word; ExtendedValue supplies the
            // currency name for a zero units group itself.
            if (part0 == "000")
                return;

            string firstDigit, secondDigit, thirdDigit, lastTwoDigits;
            int a;

            string[] decimals = { decimal1, decimal2 };
            // The unit, tens and hundreds arrays are indexed by digit minus one; specials hold the
            // 10–19 words and are indexed by the two-digit value minus 10.
            string[] unidades = { Resource.GetString("DocumentPrintExtendedUnit1"), Resource.GetString("DocumentPrintExtendedUnit2"), Resource.GetString("DocumentPrintExtendedUnit3"), Resource.GetString("DocumentPrintExtendedUnit4"), Resource.GetString("DocumentPrintExtendedUnit5"), Resource.GetString("DocumentPrintExtendedUnit6"), Resource.GetString("DocumentPrintExtendedUnit7"), Resource.GetString("DocumentPrintExtendedUnit8"), Resource.GetString("DocumentPrintExtendedUnit9") };
            string[] specials = { Resource.GetString("DocumentPrintExtendedUnit10"), Resource.GetString("DocumentPrintExtendedUnit11"), Resource.GetString("DocumentPrintExtendedUnit12"), Resource.GetString("DocumentPrintExtendedUnit13"), Resource.GetString("DocumentPrintExtendedUnit14"), Resource.GetString("DocumentPrintExtendedUnit15"), Resource.GetString("DocumentPrintExtendedUnit16"), Resource.GetString("DocumentPrintExtendedUnit17"), Resource.GetString("DocumentPrintExtendedUnit18"), Resource.GetString("DocumentPrintExtendedUnit19") };
            // dezenas starts at the 1Ten entry, so a tens digit of 2 uses index 1, and the first
            // entry is never reached here because tens of 1 go to specials.
            string[] dezenas = { Resource.GetString("DocumentPrintExtended1Ten"), Resource.GetString("DocumentPrintExtended2Ten"), Resource.GetString("DocumentPrintExtended3Ten"), Resource.GetString("DocumentPrintExtended4Ten"), Resource.GetString("DocumentPrintExtended5Ten"), Resource.GetString("DocumentPrintExtended6Ten"), Resource.GetString("DocumentPrintExtended7Ten"), Resource.GetString("DocumentPrintExtended8Ten"), Resource.GetString("DocumentPrintExtended9Ten") };
            string[] centenas = { Resource.GetString("DocumentPrintExtended1Hundred"), Resource.GetString("DocumentPrintExtended2Hundred"), Resource.GetString("DocumentPrintExtended3Hundred"), Resource.GetString("DocumentPrintExtended4Hundred"), Resource.GetString("DocumentPrintExtended5Hundred"), Resource.GetString("DocumentPrintExtended6Hundred"), Resource.GetString("DocumentPrintExtended7Hundred"), Resource.GetString("DocumentPrintExtended8Hundred"), Resource.GetString("DocumentPrintExtended9Hundred") };
            string milhar = Resource.GetString("DocumentPrintExtendedThousand");
            string[] milhoes = { Resource.GetString("DocumentPrintExtendedMillion"), Resource.GetString("DocumentPrintExtendedMillions") };

            // part0 is expected to have exactly three digits; the third-digit and last-two slices
            // are taken from the end.
            firstDigit = part0.Substring(0, 1);
            secondDigit = part0.Substring(1, 1);
            thirdDigit = part0.Substring(part0.Length - 1, 1);
            lastTwoDigits = part0.Substring(part0.Length - 2, 2);

            if (firstDigit != "0")
            {
                // An exact 100 uses the separate hundred word, with a trailing space, instead of
                // the first centenas entry, which serves 101–199.
                if ((lastTwoDigits == "00") && (firstDigit == "1"))
                    extendedStr = extendedStr + " " + Resource.GetString("DocumentPrintExtendedHundred") + " ";
                else
                    extendedStr = extendedStr + " " + centenas[ValForExtendedValue(firstDigit) - 1];
            }

            // Ten to nineteen take one word from specials; for example 115 appends the 1Hundred
            // word, the joining word and specials[5].
            if (Convert.ToInt32(lastTwoDigits) >= 10 && Convert.ToInt32(lastTwoDigits) <= 19)
            {
                if (firstDigit != "0")
                    extendedStr = extendedStr + " " + Resource.GetString("DocumentPrintExtendedAnd") + " " + specials[ValForExtendedValue(lastTwoDigits) - 10];
                else
                    extendedStr = extendedStr + " " + specials[ValForExtendedValue(lastTwoDigits) - 10];
            }
            // Tens of 20 and above; the joining word comes in only when a hundreds word precedes,
            // so 045 starts with the 4Ten word.
            if (Convert.ToInt32(secondDigit) >= 2)
            {
                if (firstDigit != "0")
                    extendedStr = extendedStr + " " + Resource.GetString("DocumentPrintExtendedAnd") + " " + dezenas[ValForExtendedValue(secondDigit) - 1];
                else
                    extendedStr = extendedStr + " " + dezenas[ValForExtendedValue(secondDigit) - 1];
            }

            // Units are skipped for 10–19, already covered by the specials word; they are joined
            // when hundreds or tens were written, so 123 ends with the joining word and
            // unidades[2].
            if (thirdDigit != "0")
                if (!(Convert.ToInt32(lastTwoDigits) >= 10) || !(Convert.ToInt32(lastTwoDigits) <= 19))
                {
                    if (firstDigit != "0" || secondDigit != "0")
                        extendedStr = extendedStr + " " + Resource.GetString("DocumentPrintExtendedAnd") + " " + unidades[ValForExtendedValue(thirdDigit) - 1];
                    else
                        extendedStr = extendedStr + " " + unidades[ValForExtendedValue(thirdDigit) - 1];
                }

            // The scale word follows the group's words; for millions, a group value of 1 takes the
            // singular form.
            switch (largeness)
            {
                case 1:
                    if (ValForExtendedValue(part0) == 1)
                        extendedStr = extendedStr + " " + milhoes[0];
                    else
                        extendedStr = extendedStr + " " + milhoes[1];
                    break;

                case 2:
                    if (ValForExtendedValue(part0) == 1)
                    {
                        a = extendedStr.Length;
                        // A thousands group of exactly 001 has just appended a space and the word
                        // for one; cutting the last three characters drops them when that word is
                        // two characters long, so the thousand word stands alone.
                        extendedStr = extendedStr.Substring(0, a - 3) + " " + milhar;
                    }
                    else
                        if (ValForExtendedValue(part0) > 1)
                        extendedStr = extendedStr + " " + milhar;
                    break;

                case 3:
                    // The integer currency is singular only when the units group is 001;
                    // ExtendedValue supplies the singular and plural names in the currency field.
                    if (ValForExtendedValue(firstDigit + secondDigit + thirdDigit) == 1)
                        extendedStr = extendedStr + " " + currency[0];
                    else
                        extendedStr = extendedStr + " " + currency[1];
                    break;

                case 4:
                    // Cents of 001 take the singular decimal name, any other value the plural.
                    if (ValForExtendedValue(part0) == 1)
                        extendedStr = extendedStr + " " + decimals[0];
                    else
                        extendedStr = extendedStr + " " + decimals[1];
                    break;
            }
        }

        /// <summary>
        /// Left-pads the integer text of nNumber with zeros to nLength characters, for example (75,
        /// 3) gives 075.
        /// </summary>
        private string StrZeroForExtendedValue(
           object nNumber,
           int nLength)
        {
            return StrZeroForExtendedValue(nNumber, nLength, 0);
        }

        /// <summary>
        /// Formats nNumber to nLength characters, zero-padded on the left. With decimals it builds
        /// a custom numeric format; without them it pads the ToString output; with nLength 0 it
        /// returns ToString output as is. Text already longer than nLength is returned unchanged,
        /// never cut.
        /// </summary>
        private string StrZeroForExtendedValue(
           object nNumber,
           int nLength,
           int nDecimals)
        {
            string strFormat;
            int nTemp;
            int? nZeros = null;
            if (nLength != 0 && nDecimals != 0)
            {
                // For length 13 and 2 decimals the format is eight '#' signs then 00.00, giving at
                // least two integer digits and exactly two decimals, with the separator of the
                // current culture. nLength must be at least nDecimals + 3, or the string
                // constructor gets a negative count and throws.
                int nTempLenth = nLength - nDecimals - 3;
                string strZeros = new string('#', nTempLenth);
                strZeros += "00.";
                strZeros += new string('0', nDecimals);
                strFormat = String.Format("{0:" + strZeros + "}", nNumber);
                nTemp = strFormat.Length;
                if (nTemp < nLength)
                    nZeros = nLength - nTemp;
                if (nZeros.HasValue)
                {
                    int? i = nZeros;
                    int num = 0;
                    // This nullable test is true only when nZeros holds a value above zero.
                    if ((i.GetValueOrDefault() > num ? (i.HasValue ? 1 : 0) : 0) != 0)
                        strFormat = new string('0', (int)nZeros) + strFormat;
                }
            }
            else if (nLength != 0 && nDecimals == 0)
            {
                // Without decimals the number's ToString text is padded as it is, so a fractional
                // value keeps its separator and digits.
                strFormat = nNumber.ToString();
                nTemp = strFormat.Length;
                if (nTemp < nLength)
                    nZeros = nLength - nTemp;
                if (nZeros.HasValue)
                {
                    int? i = nZeros;
                    int num = 0;
                    if ((i.GetValueOrDefault() > num ? (i.HasValue ? 1 : 0) : 0) != 0)
                        strFormat = new string('0', (int)nZeros) + strFormat;
                }
            }
            else
                strFormat = nNumber.ToString();
            return strFormat;
        }

        /// <summary>
        /// Joins every digit run in the text and parses the result, so separators and signs are
        /// dropped: 1.234 gives 1234 and -5 gives 5. Text with no digits leaves str empty, and
        /// Convert.ToInt64 throws FormatException on it; digit strings beyond the long range throw
        /// OverflowException.
        /// </summary>
        private static long ValForExtendedValue(string value)
        {
            string str = string.Empty;
            MatchCollection matchCollection = new Regex("\\d+").Matches(value);

            foreach (System.Text.RegularExpressions.Match match in matchCollection)
                str += match.ToString();

            long result = Convert.ToInt64(str);

            return result;
        }

        /// <summary>
        /// Draws the text in bold red Arial on a light grey background and returns the new bitmap
        /// to the caller.
        /// </summary>
        private System.Drawing.Bitmap CreateBitmapImageFromText(string sImageText)
        {
            int answerlen = 0;
            int textlen = sImageText.Length;

            // Integer arithmetic left to right makes the pixel size shrink as the text grows: 10
            // characters give 12172 / 10 = 1217, × 70 = 85190, / 716 = 118. Empty text divides by
            // zero, and from 1107 characters on the size is 0, which the Font constructor rejects.
            answerlen = 12172 / textlen * 70 / 716;

            System.Drawing.Bitmap objBmpImage = new System.Drawing.Bitmap(1, 1);

            int intWidth = 0;
            int intHeight = 0;

            // Create the font object for the image text drawing.
            System.Drawing.Font objFont = new System.Drawing.Font("Arial", answerlen, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);

            // Create a graphics object to measure the text's width and height.
            System.Drawing.Graphics objGraphics = System.Drawing.Graphics.FromImage(objBmpImage);
            // The 1×1 bitmap only supplies a Graphics for measuring; its size does not limit the
            // measured result.
            intWidth = (int)objGraphics.MeasureString(sImageText, objFont).Width;
            intHeight = (int)objGraphics.MeasureString(sImageText, objFont).Height;
            // This constructor scales the 1×1 image up to the measured text size plus 300 extra
            // pixels of height; the Clear call below paints over the scaled content.
            System.Drawing.Bitmap objBmpImage2 = new System.Drawing.Bitmap(objBmpImage, new System.Drawing.Size(intWidth, intHeight + 300));

            // Create the graphics object that does the text drawing.
            System.Drawing.Graphics objGraphics2 = System.Drawing.Graphics.FromImage(objBmpImage2);

            // Set the background color of the text bitmap.
            objGraphics2.Clear(System.Drawing.Color.FromArgb(246, 246, 246));

            // Set Rendering Quality
            objGraphics2.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            objGraphics2.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;

            // This is where the actual drawing takes place.
            objGraphics2.DrawString(sImageText, objFont, new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(255, 0, 0)), 0, 0);
            objGraphics2.Flush();

            return objBmpImage2;
        }

        /// <summary>
        /// Derives the template filters from a document header and delegates to the flag-based
        /// overload. Each condition that holds becomes a true filter; one that does not becomes
        /// null, which leaves that template property unchecked rather than requiring it to be
        /// false.
        /// </summary>
        public void FillAvailableDocumentReportTemplates(int CompanyNumber, ref DropDownList ddlReportTemplates, DorneTia.DocumentHeader documentHeader, bool AddEmpty = false, string EmptyOptionDesignation = "")
        {
            // Entities of the Other type count as customer documents, except for supplier payment
            // orders. A receipt is a document of the standard transaction type, told apart by its
            // internal type. Budgeting templates serve budgets whatever their entity.
            bool isBudgeting = documentHeader.TransactionType == (byte)eTransactionType.Budgeting;
            bool isForCustomer = !isBudgeting && (documentHeader.EntityType == (byte)eEntityType.Customer || (documentHeader.EntityType == (byte)eEntityType.Other && documentHeader.InternalType != (byte)eDocumentInternalType.PaymentOrder));
            bool isForSupplier = !isBudgeting && documentHeader.EntityType == (byte)eEntityType.Supplier;
            bool isOrder = documentHeader.TransactionType == (byte)eTransactionType.Order;
            bool isReceipt = documentHeader.InternalType == (byte)eDocumentInternalType.Receipt;
            bool isFabrication = documentHeader.TransactionType == (byte)eTransactionType.Fabrication;
            // Retail and POS exclude receipts, orders and budgets, which have their own flags;
            // fabrication documents can still count as retail or POS.
            bool isRetail = !documentHeader.IsPOS && !isReceipt && !isOrder && !isBudgeting;
            bool isPOS = documentHeader.IsPOS && !isReceipt && !isOrder && !isBudgeting;

            // Receipts are split by the header's POS flag into the retail-receipt and POS-receipt
            // filters, and the MWI original filter is never set here, so it stays unchecked for
            // every header.
            FillAvailableDocumentReportTemplates(
                CompanyNumber,
                ref ddlReportTemplates,
                AddEmpty,
                EmptyOptionDesignation,
                isForCustomer ? (bool?)true : null,
                isForSupplier ? (bool?)true : null,
                isRetail ? (bool?)true : null,
                isPOS ? (bool?)true : null,
                isFabrication ? (bool?)true : null,
                isOrder ? (bool?)true : null,
                isReceipt && !documentHeader.IsPOS ? (bool?)true : null,
                isReceipt && documentHeader.IsPOS ? (bool?)true : null,
                isBudgeting ? (bool?)true : null
            );
        }

        /// <summary>
        /// Fills the list with active templates whose flags match every filter given, where a null
        /// filter accepts both values. Items show the designation and carry the file name as their
        /// value.
        /// </summary>
        public void FillAvailableDocumentReportTemplates(int CompanyNumber,
            ref DropDownList ddlReportTemplates,
            bool AddEmpty = false,
            string EmptyOptionDesignation = "",
            bool? UsableOnCustomerDocuments = null,
            bool? UsableOnSupplierDocuments = null,
            bool? UsableOnRetailDocuments = null,
            bool? UsableOnPOSDocuments = null,
            bool? UsableOnFabricationDocuments = null,
            bool? UsableOnOrderDocuments = null,
            bool? UsableOnRetailReceiptDocuments = null,
            bool? UsableOnPOSReceiptDocuments = null,
            bool? UsableOnBudgetingDocuments = null,
            bool? UsableOnMWIOriginalDocuments = null)
        {
            List<ListItem> items = new List<ListItem>();

            // The empty option goes through the same text sort as the templates; an empty
            // designation sorts before any non-empty text and stays first, while a non-empty one
            // is placed by its text.
            if (AddEmpty)
                items.Add(new ListItem(EmptyOptionDesignation, ""));

            foreach (ReportTemplate reportTemplate in CompanyDatabase.ReportTemplates)
            {
                if (reportTemplate.IsActive)
                {
                    if ((!UsableOnCustomerDocuments.HasValue || reportTemplate.UsableOnCustomerDocuments == UsableOnCustomerDocuments.Value) &&
                        (!UsableOnSupplierDocuments.HasValue || reportTemplate.UsableOnSupplierDocuments == UsableOnSupplierDocuments.Value) &&
                        (!UsableOnRetailDocuments.HasValue || reportTemplate.UsableOnRetailDocuments == UsableOnRetailDocuments.Value) &&
                        (!UsableOnPOSDocuments.HasValue || reportTemplate.UsableOnPOSDocuments == UsableOnPOSDocuments.Value) &&
                        (!UsableOnFabricationDocuments.HasValue || reportTemplate.UsableOnFabricationDocuments == UsableOnFabricationDocuments.Value) &&
                        (!UsableOnOrderDocuments.HasValue || reportTemplate.UsableOnOrderDocuments == UsableOnOrderDocuments.Value) &&
                        (!UsableOnRetailReceiptDocuments.HasValue || reportTemplate.UsableOnRetailReceiptDocuments == UsableOnRetailReceiptDocuments.Value) &&
                        (!UsableOnPOSReceiptDocuments.HasValue || reportTemplate.UsableOnPOSReceiptDocuments == UsableOnPOSReceiptDocuments.Value) &&
                        (!UsableOnBudgetingDocuments.HasValue || reportTemplate.UsableOnBudgetingDocuments == UsableOnBudgetingDocuments.Value) &&
                        (!UsableOnMWIOriginalDocuments.HasValue || reportTemplate.UsableOnMWIOriginalDocuments == UsableOnMWIOriginalDocuments.Value))
                    {
                        items.Add(new ListItem(reportTemplate.Designation, reportTemplate.Filename));
                    }

                }
            }

            // Existing items are cleared only after the new list is built, and the result is
            // ordered by displayed text.
            ddlReportTemplates.Items.Clear();
            ddlReportTemplates.Items.AddRange(items.OrderBy(li => li.Text).ToArray());
        }

        /// <summary>
        /// Appends each active label template in database order, without clearing the list or
        /// sorting, so a second call on the same list adds every template again.
        /// </summary>
        public void FillAvailableLabelTemplates(int CompanyNumber, ref DropDownList ddlLabelTemplates)
        {
            foreach (LabelTemplate LbTpl in CompanyDatabase.LabelTemplates.Where(lt => lt.IsActive))
            {
                ddlLabelTemplates.Items.Add(new ListItem(LbTpl.Designation, LbTpl.Filename));
            }
        }

        /// <summary>
        /// Fills the list with a blank entry followed by active request templates, sorted by text,
        /// so the blank entry comes first. A null filter accepts both values of its property.
        /// </summary>
        public void FillAvailableRequestsTemplates(int CompanyNumber, ref DropDownList ddlRequestsTemplates, bool? usableOnRequests = null, bool? usableOnCancelations = null, bool? usableOnTransfers = null, bool? usableOnMenus = null)
        {
            List<ListItem> items = new List<ListItem>();
            items.Add(new ListItem("", ""));

            foreach (RequestTemplate rt in CompanyDatabase.RequestTemplates)
            {
                if (rt.IsActive && (!usableOnRequests.HasValue || rt.UsableOnRequests == usableOnRequests) && (!usableOnCancelations.HasValue || rt.UsableOnCancelations == usableOnCancelations) && (!usableOnTransfers.HasValue || rt.UsableOnTransfers == usableOnTransfers))
                {
                    items.Add(new ListItem(rt.Designation, rt.Filename));
                }
            }

            ddlRequestsTemplates.Items.Clear();
            ddlRequestsTemplates.Items.AddRange(items.OrderBy(li => li.Text).ToArray());
        }

        /// <summary>
        /// The two flags are alternatives: a template is listed when it is usable for any kind
        /// whose flag is true, so passing both false yields only the blank entry.
        /// </summary>
        public void FillAvailableMenusTemplates(int CompanyNumber, ref DropDownList ddlMenusTemplates, bool usableOnDaily, bool usableOnWeekly)
        {
            List<ListItem> items = new List<ListItem>();
            items.Add(new ListItem("", ""));

            foreach (MenuTemplate mt in CompanyDatabase.MenuTemplates.Where(mt => mt.IsActive))
            {
                if ((usableOnDaily && mt.UsableOnDaily) || (usableOnWeekly && mt.UsableOnWeekly))
                    items.Add(new ListItem(mt.Designation, mt.Filename));
            }

            ddlMenusTemplates.Items.Clear();
            ddlMenusTemplates.Items.AddRange(items.OrderBy(li => li.Text).ToArray());
        }


        /// <summary>
        /// Word-wraps the trimmed text into lines joined by Environment.NewLine, breaking at the
        /// last space at or before position LineSize, or hard at LineSize when no space is found.
        /// Null gives an empty string; with non-empty text LineSize must be positive, since with 0
        /// the backward search passes index 0 and Substring throws.
        /// </summary>
        private string SplitStringContent(string Content, int LineSize)
        {
            int lastCharPos;
            string tempString = Content == null ? "" : Content.Trim();

            System.Text.StringBuilder lineStringContent = new System.Text.StringBuilder();

            while (tempString.Length > LineSize)
            {
                lastCharPos = LineSize;
                // Scans back from the character just past a full line, so a space exactly at
                // LineSize gives a line of LineSize characters. With LineSize 8, 'hello world foo'
                // breaks at index 5 into 'hello', then 'world', then 'foo'.
                while (tempString.Substring(lastCharPos, 1) != " ")
                {
                    lastCharPos--;
                    if (lastCharPos == 0)
                    {
                        lastCharPos = LineSize;
                        break;
                    }
                }

                // Both pieces are trimmed, so the space at the break and any run of spaces around
                // it are dropped.
                lineStringContent.AppendFormat("{0}{1}", tempString.Substring(0, lastCharPos).Trim(), Environment.NewLine);
                tempString = tempString.Substring(lastCharPos).Trim();
            }

            lineStringContent.AppendFormat("{0}", tempString);

            return lineStringContent.ToString();
        }

        /// <summary>
        /// Counts line feed characters plus one, so both Environment.NewLine and bare line feeds
        /// are counted. An empty string gives 1, a trailing line feed adds a line, and null text
        /// throws on IndexOf.
        /// </summary>
        public int CountNumberOfLinesInString(string text)
        {
            int lines = 1;
            int index = 0;
            while ((index = text.IndexOf('\n', index)) != -1)
            {
                lines++;
                // Resuming after the found character keeps IndexOf from matching the same one
                // again.
                index++;
            }
            return lines;
        }

        /// <summary>
        /// Loads the document's tax summary and writes it into four report text boxes as parallel
        /// columns: letter, designation, amount affected and tax total, one line per tax so the
        /// rows line up. The summary list is handed back through listTaxesSummary.
        /// </summary>
        private void SetDocumentTaxDetails(
            DorneTia.DocumentHeader documentHeader,
            DorneTia.Currency documentCurrency,
            DorneTia.Currency formatCurrency,
            InternalReports.cBaseReport report,
            eTaxBehavior taxBehavior,
            ref List<BFTax.cDocumentTaxSummary> listTaxesSummary,
            ref char? lastUsedTaxLetter,
            string documentTotalDetailsWithoutTaxesAffected,
            string documentTotalDetailsTaxes,
            string documentTotalDetailsWithTaxes,
            string documentTotalDetailsTaxesLetters)
        {
            // Only percentage and fixed-amount taxes are summarised, and whether the report is a
            // cWinmax4Report is passed on. lastUsedTaxLetter goes by reference, so the caller sees
            // whatever value BFTax leaves in it.
            listTaxesSummary = new BFTax(CompanyDatabase, generalConfiguration).GetDocumentTaxesSummary(
                 documentHeader.ID,
                 report is InternalReports.cWinmax4Report,
                 taxBehavior,
                 new List<eTaxFeeType>() { eTaxFeeType.Percentage, eTaxFeeType.FixedAmount },
                 ref lastUsedTaxLetter);

            System.Text.StringBuilder letters = new System.Text.StringBuilder();
            System.Text.StringBuilder designations = new System.Text.StringBuilder();
            System.Text.StringBuilder totalsAffected = new System.Text.StringBuilder();
            System.Text.StringBuilder totals = new System.Text.StringBuilder();

            foreach (BFTax.cDocumentTaxSummary taxSummary in listTaxesSummary)
            {
                letters.AppendLine(taxSummary.TaxIdentificationLetter.ToString());
                designations.AppendLine(taxSummary.DesignationWithTaxInformation);
                // Amounts are formatted with formatCurrency but with the document currency's
                // decimal count.
                totalsAffected.AppendLine(Global.GetFormatedValue(formatCurrency, taxSummary.TotalAffected, documentCurrency.DocumentDecimals, true));
                totals.AppendLine(Global.GetFormatedValue(formatCurrency, taxSummary.Total, documentCurrency.DocumentDecimals, true));
            }

            // Text box names come from the caller; each box receives its column with a line break
            // after every tax, including the last.
            report.SetTextBoxContent(documentTotalDetailsWithoutTaxesAffected, totalsAffected.ToString(), false);
            report.SetTextBoxContent(documentTotalDetailsTaxes, designations.ToString(), false);
            report.SetTextBoxContent(documentTotalDetailsWithTaxes, totals.ToString(), false);
            report.SetTextBoxContent(documentTotalDetailsTaxesLetters, letters.ToString(), false);
        }
    }
}
