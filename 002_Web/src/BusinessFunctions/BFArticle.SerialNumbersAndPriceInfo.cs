/*
 * Generates and parses article serial numbers, builds article codes that carry matrix or
 * issue-number suffixes, and loads promotion and price data through the CompanyDatabase context.
 * Internal serial numbers are reserved by advancing the article's counter and submitting it before
 * any text is built. Each number is then formatted with the article's prefix and width and, when
 * stock is controlled by serial number, linked to an ArticleSerialNumber row that is created if
 * missing. The range generator and the two parsers use two text shapes: a prefix and a number
 * joined by a space, and a format where a run of '?' marks the zero-padded number. Promotion and
 * price reads call stored procedures that return one ref output per column and copy them into new
 * entities.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DorneTia;

namespace Web.BusinessFunctions
{
    public partial class BFArticle
    {
        /* ArticleMatrix affected by ((MAXHELP-2177)) Break's get code
           I don't want any break in plugin if matrix's dimension value is empty
        */
        public string GetMatrixAttributesDesignation(
            DimensionAttribute DimensionAttribute1,
            DimensionAttribute DimensionAttribute2,
            DimensionAttribute DimensionAttribute3,
            DimensionAttribute DimensionAttribute4,
            DimensionAttribute DimensionAttribute5,
            DimensionAttribute DimensionAttribute6,
            DimensionAttribute DimensionAttribute7,
            DimensionAttribute DimensionAttribute8,
            DimensionAttribute DimensionAttribute9,
            out string MatrixAttributesCodes)
        {
            // Both outputs start empty, so when all nine attributes are null or have an empty
            // Designation, both the return value and MatrixAttributesCodes are empty strings.
            string MatrixAttributes = "";
            MatrixAttributesCodes = "";

            // Each attribute is handled the same way, in order from 1 to 9. Its designation gets a
            // trailing comma, and its code is zero-padded to
            // generalConfiguration.DigitsOfDimensionAttributes and appended with no separator. For
            // example, with a width of 3, attribute 1 "Red" with code 5 and attribute 2 "Large"
            // with code 12 give "Red,Large" and "005012". A skipped attribute leaves no gap, and
            // PadLeft never shortens a code that is longer than the width.
            if (DimensionAttribute1 != null && DimensionAttribute1.Designation != "")
            {
                MatrixAttributes += string.Format("{0},", DimensionAttribute1.Designation);
                MatrixAttributesCodes += DimensionAttribute1.Code.ToString().PadLeft(generalConfiguration.DigitsOfDimensionAttributes, '0');
            }

            if (DimensionAttribute2 != null && DimensionAttribute2.Designation != "")
            {
                MatrixAttributes += string.Format("{0},", DimensionAttribute2.Designation);
                MatrixAttributesCodes += DimensionAttribute2.Code.ToString().PadLeft(generalConfiguration.DigitsOfDimensionAttributes, '0');
            }

            if (DimensionAttribute3 != null && DimensionAttribute3.Designation != "")
            {
                MatrixAttributes += string.Format("{0},", DimensionAttribute3.Designation);
                MatrixAttributesCodes += DimensionAttribute3.Code.ToString().PadLeft(generalConfiguration.DigitsOfDimensionAttributes, '0');
            }

            if (DimensionAttribute4 != null && DimensionAttribute4.Designation != "")
            {
                MatrixAttributes += string.Format("{0},", DimensionAttribute4.Designation);
                MatrixAttributesCodes += DimensionAttribute4.Code.ToString().PadLeft(generalConfiguration.DigitsOfDimensionAttributes, '0');
            }

            if (DimensionAttribute5 != null && DimensionAttribute5.Designation != "")
            {
                MatrixAttributes += string.Format("{0},", DimensionAttribute5.Designation);
                MatrixAttributesCodes += DimensionAttribute5.Code.ToString().PadLeft(generalConfiguration.DigitsOfDimensionAttributes, '0');
            }

            if (DimensionAttribute6 != null && DimensionAttribute6.Designation != "")
            {
                MatrixAttributes += string.Format("{0},", DimensionAttribute6.Designation);
                MatrixAttributesCodes += DimensionAttribute6.Code.ToString().PadLeft(generalConfiguration.DigitsOfDimensionAttributes, '0');
            }

            if (DimensionAttribute7 != null && DimensionAttribute7.Designation != "")
            {
                MatrixAttributes += string.Format("{0},", DimensionAttribute7.Designation);
                MatrixAttributesCodes += DimensionAttribute7.Code.ToString().PadLeft(generalConfiguration.DigitsOfDimensionAttributes, '0');
            }

            if (DimensionAttribute8 != null && DimensionAttribute8.Designation != "")
            {
                MatrixAttributes += string.Format("{0},", DimensionAttribute8.Designation);
                MatrixAttributesCodes += DimensionAttribute8.Code.ToString().PadLeft(generalConfiguration.DigitsOfDimensionAttributes, '0');
            }

            if (DimensionAttribute9 != null && DimensionAttribute9.Designation != "")
            {
                MatrixAttributes += string.Format("{0},", DimensionAttribute9.Designation);
                MatrixAttributesCodes += DimensionAttribute9.Code.ToString().PadLeft(generalConfiguration.DigitsOfDimensionAttributes, '0');
            }

            //Removes the last comma
            return MatrixAttributes.TrimEnd(',');
        }

        /// <summary>
        /// Builds the code for a concrete variant. Type 3 articles with a matrix ID get the
        /// attribute codes from the overload that takes a matrix ID. Type 1 articles with an issue
        /// number get IssueNumber appended with no separator. Every other case returns ArticleCode
        /// unchanged. For example, ArticleCode "TSHIRT" with codes "005012" gives "TSHIRT005012".
        /// </summary>
        public string GetCodeForArticleIncludingType(Article Article, int? articleMatrixID, ArticleIssueNumber articleIssueNumber)
        {
            string code = Article.ArticleCode;

            if (Article.ArticleType == 3 && articleMatrixID != null) // Article Matrix
            {
                string matrixAttributesCodes;
                GetMatrixAttributesDesignation(articleMatrixID.Value, out matrixAttributesCodes);

                // An empty codes string leaves the plain article code, so a matrix with no
                // dimension codes gets the same code as a simple article.
                if (!string.IsNullOrEmpty(matrixAttributesCodes))
                {
                    code = string.Format("{0}{1}", Article.ArticleCode, matrixAttributesCodes);
                }
            }
            else if (Article.ArticleType == 1 && articleIssueNumber != null) // Article Serial Number
            {
                code = string.Format("{0}{1}", Article.ArticleCode, articleIssueNumber.IssueNumber);
            }
            return code;
        }

        /// <summary>
        /// Returns true only when the control type is FullRegisterInternal, StockTransactionType is
        /// "+", and the document is either a customer invoice or a stock adjustment for any entity
        /// type. Because &amp;&amp; binds tighter than ||, the customer check applies only to
        /// invoices. Every other combination returns false.
        /// </summary>
        public bool ShouldGenerateInternalSerialNumbers(DocumentHeader documentHeader, eTypeOfControlOfSerialNumber typeOfControlOfSerialNumber)
        {
            if ((typeOfControlOfSerialNumber == eTypeOfControlOfSerialNumber.FullRegisterInternal) &&
                (documentHeader.StockTransactionType == "+"))
            {
                if (documentHeader.TransactionType == (int)eTransactionType.Invoice && documentHeader.EntityType == (int)eEntityType.Customer ||
                    documentHeader.TransactionType == (int)eTransactionType.StockAdjustment)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Appends NumbersToGenerate new internal serial numbers for the article to the caller's
        /// list and returns true. It returns false, leaving the list untouched, when the
        /// serial-number license option is missing or the article does not exist. Entries already
        /// in the list are kept, because new ones are added after them.
        /// </summary>
        public bool GenerateUniqueSerialNumbers(cApplicationInfo ApplicationInfo, int articleID, ref List<DocumentDetailSerialNumber> DocumentDetailSerialNumbers, int NumbersToGenerate)
        {
            if (!ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ArticlesSerialNumbersAndBatches))
            {
                return false;
            }

            // SingleOrDefault gives null when no article matches and throws if more than one
            // article shares the ID.
            Article Article = CompanyDatabase.Articles.Where(a => a.ID == articleID).SingleOrDefault();

            if (Article == null)
            {
                return false;
            }

            // Only FullRegisterInternal articles get numbers here; any other serial type returns
            // false before the counter is touched.
            if (Article.TypeOfSerialNumber != (int)eTypeOfControlOfSerialNumber.FullRegisterInternal) // Internal serial numbers
            {
                return false;
            }

            // Small trick to increment in a safe way
            int SerialNumber = Article.SerialNumberCounter;

            // The counter is advanced by the whole batch and submitted before any number is
            // formatted, so the reserved range is stored even if a later step throws. The batch
            // starts at the old counter value: a counter of 100 and 3 numbers give 100, 101 and
            // 102, and 103 is stored.
            Article.SerialNumberCounter += NumbersToGenerate;

            CompanyDatabase.SubmitChanges();

            while (NumbersToGenerate > 0)
            {
                // Uses the formatter with no separator, so prefix "SN", number 7 and 4 digits give
                // "SN0007". Unlike the range generator, no wrap into the next prefix happens here.
                string SerialNumberForOneItem = GetFormatedSerialNumber(Article.SerialNumberPrefix, SerialNumber++, Article.SerialNumberDigits);

                int? articleSerialNumberID = null;
                // Only articles whose stock is controlled by serial number get an
                // ArticleSerialNumber row. For all others, the detail keeps a null
                // ArticleSerialNumberID and carries only the text.
                if (Article.ShouldDoStockControl == (int)eShouldDoStockControl.ByArticleSerialNumber) 
                {
                    ArticleSerialNumber articleSerialNumber = null;
                    // With createIfNotExists set to true, a missing row is inserted and submitted
                    // at once, so it is saved before its ID is read on the next line. An existing
                    // row with the same text is reused.
                    articleSerialNumber = GetArticleSerialNumber(articleID, SerialNumberForOneItem, true);
                    articleSerialNumberID = articleSerialNumber.ID;
                }

                DocumentDetailSerialNumbers.Add(new DocumentDetailSerialNumber
                {
                    ArticleSerialNumberID = articleSerialNumberID,
                    SerialNumber = SerialNumberForOneItem
                });

                NumbersToGenerate--;
            }

            return true;
        }

        /// <summary>
        /// Builds display strings for Quantity consecutive numbers, each made of the prefix, a
        /// space and the zero-padded number. When Quantity is 50 or more, only the first and last
        /// entries are added, so the list holds just the two ends of the range. Below 50, every
        /// number is listed. A Quantity of zero or less gives an empty list.
        /// </summary>
        public List<string> GenerateSerialNumbers(string Prefix, long FirstNumber, long Quantity, int SerialNumberDigits)
        {
            List<string> SerialNumbers = new List<string>();

            long Number = FirstNumber;
            int NumberDigits = SerialNumberDigits;
            bool IsFirst = true, IsLast = false;
            // ShowLast is fixed from the original Quantity before the loop starts decrementing it.
            bool ShowLast = Quantity >= 50;

            // The post-decrement tests the old value, so inside the body Quantity is already one
            // lower and reaches 0 exactly on the final pass.
            while (Quantity-- > 0)
            {
                if (Quantity == 0)
                {
                    IsLast = true;
                }
                
                string StringNumber = Number.ToString();
                // The width only ever grows. If a number has more digits than the configured
                // width, it and every later number use the wider width, and so does the wrap limit
                // below. For example, a start of 123 with 2 digits works at 3 digits and wraps
                // after 999.
                if (NumberDigits > 0 && NumberDigits < StringNumber.Length)
                {
                    NumberDigits = StringNumber.Length;
                }

                if (!ShowLast || IsFirst || IsLast)
                {
                    SerialNumbers.Add(GetFormatedSerialNumber(Prefix, " ", Number, NumberDigits));
                }

                Number++;
                // With a width of zero or less, numbers are neither padded nor wrapped.
                if (NumberDigits > 0)
                {
                    // Wrap example: prefix "A", 2 digits, start 98 and quantity 3 yield "A 98" and
                    // "A 99". Then 100 exceeds 99, becomes 100 - 99 = 1 under prefix "B", and
                    // yields "B 01". After a wrap the count restarts at 1, not 0.
                    long MaxValueCurrentDigits = Convert.ToInt64(new string('9', NumberDigits));
                    while (Number > MaxValueCurrentDigits)
                    {
                        Number = Number - MaxValueCurrentDigits;
                        Prefix = IncrementPrefix(Prefix);
                    }
                }

                IsFirst = false;
            }

            return SerialNumbers;
        }

        /// <summary>
        /// Advances a prefix like a counter from the right. A character below 'Z' by character code
        /// is incremented and the loop stops. A character at or above 'Z' becomes 'A' and carries
        /// to the left. A carry past the first character puts an extra "A" in front. Examples: "AB"
        /// gives "AC", "AZ" gives "BA", "ZZ" gives "AAA", and an empty prefix gives "A". A
        /// lowercase letter counts as above 'Z', so it is reset to 'A' and carries.
        /// </summary>
        private string IncrementPrefix(string prefix)
        {
            if (prefix.Length > 0)
            {
                char[] logicalFilter = prefix.ToArray();

                for (int i = prefix.Length - 1; i >= 0; --i)
                {
                    if (logicalFilter[i] < 'Z')
                    {
                        logicalFilter[i]++;
                        // The array is turned back into a string, and the loop stops at the first
                        // position that did not need to carry.
                        prefix = String.Join("", logicalFilter);
                        break;
                    }
                    else
                    {
                        logicalFilter[i] = 'A';
                        if (i == 0)
                        {
                            // Reached only when every character was at or above 'Z'. All of them
                            // are now 'A', and one more 'A' is added in front.
                            prefix = "A" + String.Join("", logicalFilter);
                            break;
                        }
                    }
                }
            }
            else
            {
                prefix = "A";
            }

            return prefix;
        }

        /// <summary>
        /// Lists Quantity consecutive numbers from FirstNumber, each rendered through the '?'
        /// format overload. Unlike the prefix variant, every number is listed whatever the count,
        /// and no prefix wrap occurs. A Quantity of zero or less gives an empty list.
        /// </summary>
        public List<string> GenerateSerialNumbers(long FirstNumber, string Format, long Quantity)
        {
            List<string> SerialNumbers = new List<string>();

            long Number = FirstNumber;

            while (Quantity-- > 0)
            {
                SerialNumbers.Add(GetFormatedSerialNumber(Number, Format));
                Number++;
            }

            return SerialNumbers;
        }

        /// <summary>
        /// Looks up the row by article and exact serial text, and returns null when it is missing
        /// and createIfNotExists is false. SingleOrDefault throws if more than one row matches. A
        /// created row is submitted immediately, so the returned entity is already saved.
        /// </summary>
        public ArticleSerialNumber GetArticleSerialNumber(int articleID, string serialNumber, bool createIfNotExists)
        {
            ArticleSerialNumber ArticleSerialNumber = CompanyDatabase.ArticleSerialNumbers.Where(asn => asn.ArticleID == articleID && asn.SerialNumber == serialNumber).SingleOrDefault();

            if (ArticleSerialNumber == null && createIfNotExists)
            {
                ArticleSerialNumber = new ArticleSerialNumber { ArticleID = articleID, SerialNumber = serialNumber };
                CompanyDatabase.ArticleSerialNumbers.InsertOnSubmit(ArticleSerialNumber);
                CompanyDatabase.SubmitChanges();
            }

            return ArticleSerialNumber;
        }

        /// <summary>
        /// Gives the compact form with no separator between prefix and number, as used for the
        /// internal serial numbers generated above.
        /// </summary>
        private string GetFormatedSerialNumber(string Prefix, long Number, int NumberDigits)
        {
            return GetFormatedSerialNumber(Prefix, "", Number, NumberDigits);
        }

        /// <summary>
        /// Zero-pads the number only when NumberDigits is positive. PadLeft never truncates, so a
        /// wider number keeps all its digits. Example: "SN", "-", 7 and 4 give "SN-0007"; with
        /// NumberDigits 0 the result is "SN-7".
        /// </summary>
        private string GetFormatedSerialNumber(string Prefix, string Separator, long Number, int NumberDigits)
        {
            string StringNumber = Number.ToString();
            if (NumberDigits > 0)
            {
                StringNumber = StringNumber.PadLeft(NumberDigits, '0');
            }

            return string.Format("{0}{1}{2}", Prefix, Separator, StringNumber);
        }

        /// <summary>
        /// Renders a number into a format where the span from the first '?' to the last '?' is the
        /// number field. The span's length is the minimum width, the text before it is the prefix
        /// and the text after it is the suffix. Any characters between the two '?' are replaced as
        /// well, so "A?x?B" has a 3-digit field. Example: 42 with "INV-????/X" gives "INV-0042/X",
        /// and 123456 gives "INV-123456/X" because the field widens to fit. A null or empty format,
        /// or one without '?', gives the plain number.
        /// </summary>
        private string GetFormatedSerialNumber(long number, string format)
        {
            string sn = number.ToString();

            if (!string.IsNullOrEmpty(format))
            {
                int AuxPosition = format.IndexOf('?');

                if (AuxPosition >= 0)
                {
                    int LastAuxPosition = format.LastIndexOf('?');
                    int Digits = LastAuxPosition - AuxPosition + 1;

                    if ((number.ToString()).Length > Digits)
                    {
                        Digits = number.ToString().Length;
                    }

                    string Prefix = "";
                    if (AuxPosition > 0)
                    {
                        Prefix = format.Substring(0, AuxPosition);
                    }

                    string Suffix = "";
                    if (LastAuxPosition < format.Length)
                    {
                        // When '?' is the last character, Substring at the end of the string
                        // returns "", so the suffix is empty.
                        Suffix = format.Substring(LastAuxPosition + 1);
                    }
                    sn = string.Format("{0}{1}{2}", Prefix, number.ToString().PadLeft(Digits, '0'), Suffix);
                }
            }

            // The result is cut to its first 50 characters, which can drop the suffix or part of
            // the number when the format is long.
            if (sn.Length > 50)
            {
                sn = sn.Substring(0, 50);
            }

            return sn;
        }

        /// <summary>
        /// Splits a "prefix number" string at its last space, the shape produced by the range
        /// generator. For example, "AB 0042" gives "AB" and 42, and "A B 12" gives "A B" and 12.
        /// When there is no space, it returns false with "" and 0. When the text after the space is
        /// not a valid long, it still returns true, and TryParse leaves FirstNumber at 0.
        /// </summary>
        public bool ExtractSerialNumberPrefixAndFirstNumber(string SerialNumber, out string Prefix, out long FirstNumber)
        {
            Prefix = "";
            FirstNumber = 0;

            int UltimoEspacio = SerialNumber.LastIndexOf(' ');
            if (UltimoEspacio >= 0)
            {
                Prefix = SerialNumber.Substring(0, UltimoEspacio);
                long.TryParse(SerialNumber.Substring(UltimoEspacio + 1), out FirstNumber);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Derives a '?' format and a start number from the first and last serial numbers of a
        /// sequence, in the shape that GetFormatedSerialNumber(number, format) renders back. It
        /// returns false only when FirstSerialNumber is empty. Otherwise it returns true, even when
        /// the number fails to parse; in that case Format stays "" and FirstNumber is 0.
        /// </summary>
        public bool ExtractSerialNumberFormatFromSequence(string FirstSerialNumber, string LastSerialNumber, out long FirstNumber, out string Format)
        {
            Format = "";
            FirstNumber = 0;

            if (FirstSerialNumber.Length > 0)
            {
                int FirstNumberPosition = 0;
                int LastNumberPosition = 0;

                bool NumberFound = false;

                // When the two ends differ, both strings are compared from the right in step. The
                // first differing position in FirstSerialNumber is taken as the last digit of the
                // number. The scan then moves left until a non-digit marks where the number
                // starts.
                if (FirstSerialNumber != LastSerialNumber)
                {
                    // Example: "SN-0007/A" and "SN-0123/A" match on "/A" and differ at the 7
                    // (index 6). The digits then run left to index 3, so the number is "0007" = 7
                    // and the format is "SN-????/A". If either string runs out before a non-digit
                    // appears, FirstNumberPosition stays 0 and the field starts at the beginning.
                    // If no position within the shorter length differs, NumberFound stays false.
                    for (int PositionFirst = (FirstSerialNumber.Length - 1), PositionLast = (LastSerialNumber.Length - 1);
                        PositionFirst >= 0 && PositionLast >= 0;
                        PositionFirst--, PositionLast--)
                    {
                        if (!NumberFound)
                        {
                            if (FirstSerialNumber[PositionFirst] != LastSerialNumber[PositionLast])
                            {
                                LastNumberPosition = PositionFirst;
                                NumberFound = true;
                            }
                        }
                        else
                        {
                            if (FirstSerialNumber[PositionFirst] < '0' || FirstSerialNumber[PositionFirst] > '9')
                            {
                                FirstNumberPosition = PositionFirst + 1;
                                break;
                            }
                        }
                    }
                }
                else
                {
                    // When both ends are the same serial number, the rightmost run of digits is
                    // taken as the number. For example, "LOT12B" gives 12 and "LOT??B".
                    for (int Position = (FirstSerialNumber.Length - 1); Position >= 0; Position--)
                    {
                        if (FirstSerialNumber[Position] >= '0' && FirstSerialNumber[Position] <= '9')
                        {
                            if (!NumberFound)
                            {
                                LastNumberPosition = Position;
                                NumberFound = true;
                            }
                        }
                        else
                        {
                            if (NumberFound)
                            {
                                FirstNumberPosition = Position + 1;
                                break;
                            }
                        }
                    }
                }

                if (NumberFound)
                {
                    // The '?' run has the same length as the digit span in FirstSerialNumber, so
                    // leading zeros set the width: "0007" gives four '?'. Only the text after the
                    // number is upper-cased; the text before it is kept as given.
                    if (long.TryParse(FirstSerialNumber.Substring(FirstNumberPosition, LastNumberPosition - FirstNumberPosition + 1), out FirstNumber))
                    {
                        Format = FirstSerialNumber.Substring(0, FirstNumberPosition) +
                            new string('?', LastNumberPosition - FirstNumberPosition + 1) +
                            FirstSerialNumber.Substring(LastNumberPosition + 1).ToUpper();
                    }
                }
                else
                {
                    // When there are no digits to vary, the upper-cased text itself becomes the
                    // format and counting starts at 1.
                    FirstNumber = 1;
                    Format = FirstSerialNumber.ToUpper();
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Asks procGetArticlePromotion for the promotion that applies to the article at the given
        /// moment, terminal and optional table, receiving each column through a ref argument.
        /// Returns null when the procedure gives no ID, or an ID of 0 or below.
        /// </summary>
        public Promotion GetPromotionInfo(int ArticleID, DateTime PromotionDateTime, int TerminalConfigurationID, int? TableNumber)
        {
            Promotion Promotion = null;

            int? PromotionID = null;
            string Designation = null;
            bool? IsActive = null;
            DateTime? DateBegin = null, DateEnd = null;
            byte? DayOfMonthBegin = null;
            byte? DayOfMonthEnd = null;
            string HourBegin = null;
            string HourEnd = null;
            byte? Type = null;
            byte? PriceType = null;
            float? DiscountPercentage = null;
            byte? TakeX = null;
            byte? PayY = null;
            bool? WeekDayMonday = null;
            bool? WeekDayTuesday = null;
            bool? WeekDayWednesday = null;
            bool? WeekDayThursday = null;
            bool? WeekDayFriday = null;
            bool? WeekDaySaturday = null;
            bool? WeekDaySunday = null;
            decimal? DiscountFixedAmount = null;
            decimal? Price = null;
            bool? PriceIncludeTax = null;

            CompanyDatabase.procGetArticlePromotion(ArticleID,
                                                    PromotionDateTime,
                                                    TerminalConfigurationID,
                                                    TableNumber,
                                                    ref PromotionID,
                                                    ref Designation,
                                                    ref IsActive,
                                                    ref DateBegin,
                                                    ref DateEnd,
                                                    ref DayOfMonthBegin,
                                                    ref DayOfMonthEnd,
                                                    ref HourBegin,
                                                    ref HourEnd,
                                                    ref Type,
                                                    ref PriceType,
                                                    ref DiscountPercentage,
                                                    ref TakeX,
                                                    ref PayY,
                                                    ref WeekDayMonday,
                                                    ref WeekDayTuesday,
                                                    ref WeekDayWednesday,
                                                    ref WeekDayThursday,
                                                    ref WeekDayFriday,
                                                    ref WeekDaySaturday,
                                                    ref WeekDaySunday,
                                                    ref DiscountFixedAmount,
                                                    ref Price,
                                                    ref PriceIncludeTax);

            // Whenever a positive ID comes back, each nullable output other than the strings is
            // read with .Value. That throws InvalidOperationException if the procedure left any of
            // them null. Designation, HourBegin and HourEnd are copied as they are and may be
            // null.
            if (PromotionID.HasValue && PromotionID > 0)
            {
                Promotion = new Promotion
                {
                    ID = PromotionID.Value,
                    Designation = Designation,
                    IsActive = IsActive.Value,
                    DateBegin = DateBegin.Value,
                    DateEnd = DateEnd.Value,
                    DayOfMonthBegin = DayOfMonthBegin.Value,
                    DayOfMonthEnd = DayOfMonthEnd.Value,
                    HourBegin = HourBegin,
                    HourEnd = HourEnd,
                    Type = Type.Value,
                    PriceType = PriceType.Value,
                    DiscountPercentage = DiscountPercentage.Value,
                    TakeX = TakeX.Value,
                    PayY = PayY.Value,
                    WeekDayMonday = WeekDayMonday.Value,
                    WeekDayTuesday = WeekDayTuesday.Value,
                    WeekDayWednesday = WeekDayWednesday.Value,
                    WeekDayThursday = WeekDayThursday.Value,
                    WeekDayFriday = WeekDayFriday.Value,
                    WeekDaySaturday = WeekDaySaturday.Value,
                    WeekDaySunday = WeekDaySunday.Value,
                    DiscountFixedAmount = DiscountFixedAmount.Value,
                    Price = Price.Value,
                    PriceIncludeTax = PriceIncludeTax.Value
                };
            }

            return Promotion;
        }

        /// <summary>
        /// Fetches the price row for an article, currency and price group. If the row is missing
        /// and CreateIfDoesntExist is set, a new entity with only those three keys filled is
        /// returned; it is neither inserted nor submitted here. Otherwise the found row is
        /// returned, or null when there is none.
        /// </summary>
        public ArticlePrice GetArticlePrice(int ArticleID, int CurrencyID, string GroupPrice, bool CreateIfDoesntExist)
        {
            ArticlePrice ArticlePrice = null;

            ArticlePrice = CompanyDatabase.ArticlePrices.Where(ap => ap.ArticleID == ArticleID &&
                                                                     ap.CurrencyID == CurrencyID &&
                                                                     ap.GroupPrice == GroupPrice).SingleOrDefault();

            if (ArticlePrice == null && CreateIfDoesntExist)
            {
                ArticlePrice = new ArticlePrice();
                ArticlePrice.ArticleID = ArticleID;
                ArticlePrice.GroupPrice = GroupPrice;
                ArticlePrice.CurrencyID = CurrencyID;
            }
            else
            {
                try
                {
                    // The data context keeps one cached instance per row, so a repeated query can
                    // hand back old values. OverwriteCurrentValues reloads the row from the
                    // database and discards any unsaved edits on it. Any exception from this call
                    // is ignored, including from the call made with a null ArticlePrice.
                    CompanyDatabase.Refresh(System.Data.Linq.RefreshMode.OverwriteCurrentValues, ArticlePrice);
                }
                catch { }
            }

            return ArticlePrice;
        }

        /// <summary>
        /// Reads the full price record through procGetArticlePrice, which returns the row ID and
        /// fills each figure through a ref argument. The values are copied into a new ArticlePrice
        /// that is not added to the data context. Returns null when the ID is missing or not
        /// positive. As in GetPromotionInfo, every output is read with .Value, so a null output
        /// alongside a valid ID throws.
        /// </summary>
        public ArticlePrice GetArticlePriceInfo(int ArticleID, int CurrencyID, string GroupPrice)
        {
            ArticlePrice ArticlePrice = null;

            decimal? GrossCostPrice = null,
                    NetCostPrice = null,
                    SalesPrice1WithoutTaxesFees = null,
                    SalesPrice2WithoutTaxesFees = null,
                    SalesPrice3WithoutTaxesFees = null,
                    SalesPrice4WithoutTaxesFees = null,
                    SalesPrice5WithoutTaxesFees = null,
                    SalesPrice6WithoutTaxesFees = null,
                    SalesPrice7WithoutTaxesFees = null,
                    SalesPrice8WithoutTaxesFees = null,
                    SalesPrice9WithoutTaxesFees = null,
                    SalesPrice1WithTaxesFees = null,
                    SalesPrice2WithTaxesFees = null,
                    SalesPrice3WithTaxesFees = null,
                    SalesPrice4WithTaxesFees = null,
                    SalesPrice5WithTaxesFees = null,
                    SalesPrice6WithTaxesFees = null,
                    SalesPrice7WithTaxesFees = null,
                    SalesPrice8WithTaxesFees = null,
                    SalesPrice9WithTaxesFees = null;
            // The two quantities come back as double and are cast to float when copied, which
            // keeps only about 7 significant digits.
            double? TotalPurchasedQuantity = null;
            double? TotalSoldQuantity = null;
            decimal? TotalPurchasedValue = null,
                    TotalSoldValue = null,
                    AverageCostPrice = null,
                    AverageSalePrice = null,
                    SalesPriceExtraWithoutTaxesFees = null,
                    SalesPriceHoldWithoutTaxesFees = null,
                    SalesPriceExtraWithTaxesFees = null,
                    SalesPriceHoldWithTaxesFees = null;

            int? ArticlePriceID = CompanyDatabase.procGetArticlePrice(ArticleID,
                                                    CurrencyID,
                                                    GroupPrice,
                                                    ref GrossCostPrice,
                                                    ref NetCostPrice,
                                                    ref SalesPrice1WithoutTaxesFees,
                                                    ref SalesPrice2WithoutTaxesFees,
                                                    ref SalesPrice3WithoutTaxesFees,
                                                    ref SalesPrice4WithoutTaxesFees,
                                                    ref SalesPrice5WithoutTaxesFees,
                                                    ref SalesPrice6WithoutTaxesFees,
                                                    ref SalesPrice7WithoutTaxesFees,
                                                    ref SalesPrice8WithoutTaxesFees,
                                                    ref SalesPrice9WithoutTaxesFees,
                                                    ref SalesPrice1WithTaxesFees,
                                                    ref SalesPrice2WithTaxesFees,
                                                    ref SalesPrice3WithTaxesFees,
                                                    ref SalesPrice4WithTaxesFees,
                                                    ref SalesPrice5WithTaxesFees,
                                                    ref SalesPrice6WithTaxesFees,
                                                    ref SalesPrice7WithTaxesFees,
                                                    ref SalesPrice8WithTaxesFees,
                                                    ref SalesPrice9WithTaxesFees,
                                                    ref TotalPurchasedQuantity,
                                                    ref TotalSoldQuantity,
                                                    ref TotalPurchasedValue,
                                                    ref TotalSoldValue,
                                                    ref AverageCostPrice,
                                                    ref AverageSalePrice,
                                                    ref SalesPriceExtraWithoutTaxesFees,
                                                    ref SalesPriceHoldWithoutTaxesFees,
                                                    ref SalesPriceExtraWithTaxesFees,
                                                    ref SalesPriceHoldWithTaxesFees);

            if (ArticlePriceID.HasValue && ArticlePriceID.Value > 0)
            {
                ArticlePrice = new ArticlePrice
                {
                    ID = ArticlePriceID.Value,
                    ArticleID = ArticleID,
                    CurrencyID = CurrencyID,
                    GroupPrice = GroupPrice,
                    GrossCostPrice = GrossCostPrice.Value,
                    NetCostPrice = NetCostPrice.Value,
                    SalesPrice1WithoutTaxesFees = SalesPrice1WithoutTaxesFees.Value,
                    SalesPrice2WithoutTaxesFees = SalesPrice2WithoutTaxesFees.Value,
                    SalesPrice3WithoutTaxesFees = SalesPrice3WithoutTaxesFees.Value,
                    SalesPrice4WithoutTaxesFees = SalesPrice4WithoutTaxesFees.Value,
                    SalesPrice5WithoutTaxesFees = SalesPrice5WithoutTaxesFees.Value,
                    SalesPrice6WithoutTaxesFees = SalesPrice6WithoutTaxesFees.Value,
                    SalesPrice7WithoutTaxesFees = SalesPrice7WithoutTaxesFees.Value,
                    SalesPrice8WithoutTaxesFees = SalesPrice8WithoutTaxesFees.Value,
                    SalesPrice9WithoutTaxesFees = SalesPrice9WithoutTaxesFees.Value,
                    SalesPrice1WithTaxesFees = SalesPrice1WithTaxesFees.Value,
                    SalesPrice2WithTaxesFees = SalesPrice2WithTaxesFees.Value,
                    SalesPrice3WithTaxesFees = SalesPrice3WithTaxesFees.Value,
                    SalesPrice4WithTaxesFees = SalesPrice4WithTaxesFees.Value,
                    SalesPrice5WithTaxesFees = SalesPrice5WithTaxesFees.Value,
                    SalesPrice6WithTaxesFees = SalesPrice6WithTaxesFees.Value,
                    SalesPrice7WithTaxesFees = SalesPrice7WithTaxesFees.Value,
                    SalesPrice8WithTaxesFees = SalesPrice8WithTaxesFees.Value,
                    SalesPrice9WithTaxesFees = SalesPrice9WithTaxesFees.Value,
                    TotalPurchasedQuantity = (float)TotalPurchasedQuantity.Value,
                    TotalSoldQuantity = (float)TotalSoldQuantity.Value,
                    TotalPurchasedValue = TotalPurchasedValue.Value,
                    TotalSoldValue = TotalSoldValue.Value,
                    AverageCostPrice = AverageCostPrice.Value,
                    AverageSalePrice = AverageSalePrice.Value,
                    SalesPriceExtraWithoutTaxesFees = SalesPriceExtraWithoutTaxesFees.Value,
                    SalesPriceHoldWithoutTaxesFees = SalesPriceHoldWithoutTaxesFees.Value,
                    SalesPriceExtraWithTaxesFees = SalesPriceExtraWithTaxesFees.Value,
                    SalesPriceHoldWithTaxesFees = SalesPriceHoldWithTaxesFees.Value
                };
            }

            return ArticlePrice;
        }

        /// <summary>
        /// Returns one price from the record loaded by GetArticlePriceInfo. priceType selects one
        /// of eleven price pairs (sales prices 1 to 9, extra and hold), and taxesIncluded picks the
        /// with-taxes or without-taxes column. For example, SalesPrice3 with taxesIncluded false
        /// returns SalesPrice3WithoutTaxesFees.
        /// </summary>
        public decimal GetArticlePriceInfo(int ArticleID, int CurrencyID, string GroupPrice, ePriceType priceType, bool taxesIncluded)
        {
            ArticlePrice ap = GetArticlePriceInfo(ArticleID, CurrencyID, GroupPrice);
            if (ap != null)
            {
                switch (priceType)
                {
                    case ePriceType.SalesPrice1:
                        return taxesIncluded? ap.SalesPrice1WithTaxesFees : ap.SalesPrice1WithoutTaxesFees;
                    case ePriceType.SalesPrice2:
                        return taxesIncluded? ap.SalesPrice2WithTaxesFees : ap.SalesPrice2WithoutTaxesFees;
                    case ePriceType.SalesPrice3:
                        return taxesIncluded? ap.SalesPrice3WithTaxesFees : ap.SalesPrice3WithoutTaxesFees;
                    case ePriceType.SalesPrice4:
                        return taxesIncluded? ap.SalesPrice4WithTaxesFees : ap.SalesPrice4WithoutTaxesFees;
                    case ePriceType.SalesPrice5:
                        return taxesIncluded? ap.SalesPrice5WithTaxesFees : ap.SalesPrice5WithoutTaxesFees;
                    case ePriceType.SalesPrice6:
                        return taxesIncluded? ap.SalesPrice6WithTaxesFees : ap.SalesPrice6WithoutTaxesFees;
                    case ePriceType.SalesPrice7:
                        return taxesIncluded? ap.SalesPrice7WithTaxesFees : ap.SalesPrice7WithoutTaxesFees;
                    case ePriceType.SalesPrice8:
                        return taxesIncluded? ap.SalesPrice8WithTaxesFees : ap.SalesPrice8WithoutTaxesFees;
                    case ePriceType.SalesPrice9:
                        return taxesIncluded? ap.SalesPrice9WithTaxesFees : ap.SalesPrice9WithoutTaxesFees;
                    case ePriceType.SalesPriceExtra:
                        return taxesIncluded? ap.SalesPriceExtraWithTaxesFees : ap.SalesPriceExtraWithoutTaxesFees;
                    case ePriceType.SalesPriceHold:
                        return taxesIncluded? ap.SalesPriceHoldWithTaxesFees : ap.SalesPriceHoldWithoutTaxesFees;
                    default:
                        break;
                }
            }
            // Zero is returned both when no price record exists and when priceType matches none of
            // the cases, so these outcomes look the same as a real zero price.
            return decimal.Zero;
        }
    }
}
