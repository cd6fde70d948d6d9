using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web.UI.WebControls;

namespace Web
{
    /// <summary>
    /// Number formats and drop down lists of the site.
    /// </summary>
    public partial class Global
    {
        #region Number formats

        /// <summary>
        /// Format string of a value with the given decimals, with or without group separators
        /// (2 gives "0.00", or "#,##0.00").
        /// </summary>
        public static string GetValueStringFormat(int decimals, bool useGroupSeparator = false)
        {
            string format = useGroupSeparator ? "#,##0" : "0";
            if (decimals > 0)
            {
                format += "." + new string('0', decimals);
            }
            return format;
        }

        public static string GetQuantityStringFormat(int decimals)
        {
            return GetValueStringFormat(decimals);
        }

        public static byte GetPercentageDecimalCount()
        {
            return PercentageDecimalCount;
        }

        public static string GetPercentageStringFormat()
        {
            return GetValueStringFormat(PercentageDecimalCount);
        }

        public static byte GetUnitConversionFactorDecimalCount()
        {
            return UnitConversionFactorDecimalCount;
        }

        /// <summary>
        /// A conversion factor shows its decimals up to the last one that is not zero.
        /// </summary>
        public static string GetUnitConversionFactorStringFormat()
        {
            return "0." + new string('#', UnitConversionFactorDecimalCount);
        }

        /// <summary>
        /// The value with the current culture's number of decimals.
        /// </summary>
        public static string GetFormatedValue(decimal value)
        {
            return GetFormatedValue(value, CultureInfo.CurrentCulture.NumberFormat.NumberDecimalDigits);
        }

        public static string GetFormatedValue(double value)
        {
            return GetFormatedValue(value, CultureInfo.CurrentCulture.NumberFormat.NumberDecimalDigits);
        }

        public static string GetFormatedValue(decimal value, int decimals, bool useGroupSeparator = false)
        {
            return value.ToString(GetValueStringFormat(decimals, useGroupSeparator), CultureInfo.CurrentCulture);
        }

        public static string GetFormatedValue(double value, int decimals, bool useGroupSeparator = false)
        {
            return value.ToString(GetValueStringFormat(decimals, useGroupSeparator), CultureInfo.CurrentCulture);
        }

        public static string GetFormatedValue(long value, int decimals, bool useGroupSeparator = false)
        {
            return GetFormatedValue((decimal)value, decimals, useGroupSeparator);
        }

        /// <summary>
        /// An empty text for no value.
        /// </summary>
        public static string GetFormatedValue(decimal? value, int decimals, bool useGroupSeparator = false)
        {
            return value.HasValue ? GetFormatedValue(value.Value, decimals, useGroupSeparator) : "";
        }

        public static string GetFormatedValue(double? value, int decimals, bool useGroupSeparator = false)
        {
            return value.HasValue ? GetFormatedValue(value.Value, decimals, useGroupSeparator) : "";
        }

        /// <summary>
        /// The value as the currency shows it: with group separators (unless told otherwise), and
        /// with the currency's own separators when it has a custom number format.
        /// </summary>
        public static string GetFormatedValue(DorneTia.Currency currency, decimal value, int decimals, bool useGroupSeparator = true)
        {
            return ApplyCurrencyNumberFormat(currency, GetFormatedValue(value, decimals, useGroupSeparator));
        }

        public static string GetFormatedValue(DorneTia.Currency currency, double value, int decimals, bool useGroupSeparator = true)
        {
            return ApplyCurrencyNumberFormat(currency, GetFormatedValue(value, decimals, useGroupSeparator));
        }

        public static string GetFormatedValue(DorneTia.Currency currency, decimal? value, int decimals, bool useGroupSeparator = true)
        {
            return value.HasValue ? GetFormatedValue(currency, value.Value, decimals, useGroupSeparator) : "";
        }

        public static string GetFormatedValue(DorneTia.Currency currency, double? value, int decimals, bool useGroupSeparator = true)
        {
            return value.HasValue ? GetFormatedValue(currency, value.Value, decimals, useGroupSeparator) : "";
        }

        private static bool HasCustomNumberFormat(DorneTia.Currency currency)
        {
            return currency != null && currency.NumberFormatType == (byte)eCurrencyNumberFormatType.Custom;
        }

        private static string ApplyCurrencyNumberFormat(DorneTia.Currency currency, string value)
        {
            return HasCustomNumberFormat(currency) ? ApplyNumberFormat(currency.NumberFormatDecimalSeparator, currency.NumberFormatGroupSeparator, value) : value;
        }

        /// <summary>
        /// Replaces the current culture's decimal and group separators of a formatted value with
        /// the given ones (a null separator keeps the culture's).
        /// </summary>
        public static string ApplyNumberFormat(string decimalSeparator, string groupSeparator, string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }
            NumberFormatInfo numberFormat = CultureInfo.CurrentCulture.NumberFormat;
            // Each separator is first moved to a mark of its own, so that a new decimal separator
            // equal to the culture's group separator is not replaced again.
            return value.Replace(numberFormat.NumberGroupSeparator, "\u0001")
                        .Replace(numberFormat.NumberDecimalSeparator, "\u0002")
                        .Replace("\u0001", groupSeparator ?? numberFormat.NumberGroupSeparator)
                        .Replace("\u0002", decimalSeparator ?? numberFormat.NumberDecimalSeparator);
        }

        /// <summary>
        /// The number in a text formatted as the currency shows it; 0 when it is not a number.
        /// </summary>
        public static decimal GetDecimalFromApplyedNumberFormat(DorneTia.Currency currency, string value)
        {
            if (string.IsNullOrWhiteSpace(value))
            {
                return 0;
            }
            NumberFormatInfo numberFormat = CultureInfo.CurrentCulture.NumberFormat;
            string text = value.Trim();
            if (HasCustomNumberFormat(currency))
            {
                if (!string.IsNullOrEmpty(currency.NumberFormatGroupSeparator))
                {
                    text = text.Replace(currency.NumberFormatGroupSeparator, "");
                }
                if (!string.IsNullOrEmpty(currency.NumberFormatDecimalSeparator))
                {
                    text = text.Replace(currency.NumberFormatDecimalSeparator, numberFormat.NumberDecimalSeparator);
                }
            }
            decimal result;
            return decimal.TryParse(text, NumberStyles.Number, CultureInfo.CurrentCulture, out result) ? result : 0;
        }

        public static string GetFormatedPercentage(double value, string suffix = "")
        {
            return value.ToString(GetPercentageStringFormat(), CultureInfo.CurrentCulture) + suffix;
        }

        public static string GetFormatedPercentage(decimal value, string suffix = "")
        {
            return value.ToString(GetPercentageStringFormat(), CultureInfo.CurrentCulture) + suffix;
        }

        public static string GetFormatedPercentage(double? value, string suffix = "")
        {
            return value.HasValue ? GetFormatedPercentage(value.Value, suffix) : "";
        }

        public static string GetFormatedPercentage(decimal? value, string suffix = "")
        {
            return value.HasValue ? GetFormatedPercentage(value.Value, suffix) : "";
        }

        /// <summary>
        /// The percentage with the separators of the currency (when it has a custom format).
        /// </summary>
        public static string GetFormatedPercentage(DorneTia.Currency currency, double value, string suffix)
        {
            return ApplyCurrencyNumberFormat(currency, value.ToString(GetPercentageStringFormat(), CultureInfo.CurrentCulture)) + suffix;
        }

        /// <summary>
        /// Size in the given unit, or in the largest unit that keeps it at 1 or more, with the
        /// unit's name.
        /// </summary>
        public static string GetFormatedMemorySize(ResourceTools.cResource resource, decimal size, eMemorySizeUnit unit = eMemorySizeUnit.Default)
        {
            const decimal unitSize = 1024;
            if (unit == eMemorySizeUnit.Default)
            {
                unit = eMemorySizeUnit.Bytes;
                decimal rest = Math.Abs(size);
                while (rest >= unitSize && unit < eMemorySizeUnit.GBytes)
                {
                    rest /= unitSize;
                    unit++;
                }
            }
            decimal value = size;
            for (eMemorySizeUnit u = eMemorySizeUnit.Bytes; u < unit; u++)
            {
                value /= unitSize;
            }
            return string.Format("{0} {1}", value.ToString(unit == eMemorySizeUnit.Bytes ? "0" : "0.##", CultureInfo.CurrentCulture), resource.GetString("MemorySize" + unit.ToString()));
        }

        public static string GetFormatedMemorySize(ResourceTools.cResource resource, decimal? size, eMemorySizeUnit unit = eMemorySizeUnit.Default)
        {
            return GetFormatedMemorySize(resource, size ?? 0, unit);
        }

        /// <summary>
        /// Regular expression a text box of a number takes, in the thread's culture: the digits, an
        /// optional sign, group separators and at most the given decimals.
        /// </summary>
        public static string GetValidationExpressionForNumericField(Thread thread, int decimals, bool allowNegative = false, bool allowGroupSeparator = false)
        {
            NumberFormatInfo numberFormat = thread.CurrentCulture.NumberFormat;
            string integerPart = allowGroupSeparator ? @"(\d{1,3}(" + Regex.Escape(numberFormat.NumberGroupSeparator) + @"\d{3})+|\d+)" : @"\d+";
            string decimalPart = decimals > 0 ? "(" + Regex.Escape(numberFormat.NumberDecimalSeparator) + @"\d{1," + decimals + "})?" : "";
            return "^" + (allowNegative ? "-?" : "") + integerPart + decimalPart + "$";
        }

        #endregion

        #region Drop down lists

        /// <summary>
        /// Texts an item value may have for the value: numbers and enumerations as numbers, true
        /// and false as written or as 1 and 0, nothing as the empty value.
        /// </summary>
        private static string[] GetDropdownValues(object value)
        {
            if (value == null)
            {
                return new[] { "" };
            }
            if (value is Enum)
            {
                return new[] { Convert.ToInt64(value).ToString(CultureInfo.InvariantCulture) };
            }
            if (value is bool)
            {
                return new[] { value.ToString(), (bool)value ? "1" : "0" };
            }
            return new[] { Convert.ToString(value, CultureInfo.CurrentCulture) };
        }

        /// <summary>
        /// Selects the item of the value; false, with the selection left as it was, when the list
        /// has none.
        /// </summary>
        public static bool SetSafeDropdownValue(ref DropDownList dropDownList, object value)
        {
            foreach (string itemValue in GetDropdownValues(value))
            {
                ListItem item = dropDownList.Items.FindByValue(itemValue);
                if (item != null)
                {
                    dropDownList.ClearSelection();
                    item.Selected = true;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Selects the item whose value is the same number.
        /// </summary>
        public static bool SetSafeDropdownDecimalValue(ref DropDownList dropDownList, decimal value)
        {
            foreach (ListItem item in dropDownList.Items)
            {
                decimal itemValue;
                if (decimal.TryParse(item.Value, NumberStyles.Number, CultureInfo.CurrentCulture, out itemValue) && itemValue == value)
                {
                    dropDownList.ClearSelection();
                    item.Selected = true;
                    return true;
                }
            }
            return false;
        }

        public static bool SetSafeDropdownText(ref DropDownList dropDownList, string text)
        {
            ListItem item = dropDownList.Items.FindByText(text ?? "");
            if (item != null)
            {
                dropDownList.ClearSelection();
                item.Selected = true;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Adds the item when the list has no item of its value, and selects it when asked.
        /// </summary>
        public static void AddSafeItemToDropdown(ref DropDownList dropDownList, ListItem item, bool selectItem = false)
        {
            ListItem listItem = dropDownList.Items.FindByValue(item.Value);
            if (listItem == null)
            {
                listItem = item;
                dropDownList.Items.Add(listItem);
            }
            if (selectItem)
            {
                dropDownList.ClearSelection();
                listItem.Selected = true;
            }
        }

        /// <summary>
        /// Removes the item of the value; when it was the selected one, the item of the fallback
        /// value (if given and present) is selected instead.
        /// </summary>
        public static void RemoveItemFromDropdownValue(ref DropDownList dropDownList, object value, object fallbackValue = null)
        {
            bool removedSelected = false;
            foreach (string itemValue in GetDropdownValues(value))
            {
                ListItem item = dropDownList.Items.FindByValue(itemValue);
                if (item != null)
                {
                    removedSelected |= item == dropDownList.SelectedItem;
                    dropDownList.Items.Remove(item);
                }
            }
            if (removedSelected && fallbackValue != null)
            {
                SetSafeDropdownValue(ref dropDownList, fallbackValue);
            }
        }

        /// <summary>
        /// The SAF-T locations, named by their resources SAFTLocation0, SAFTLocation1, ...
        /// </summary>
        public static void FillSAFTLocations(ResourceTools.cResource resource, ref DropDownList dropDownList)
        {
            foreach (eSAFTLocation location in Enum.GetValues(typeof(eSAFTLocation)).Cast<eSAFTLocation>())
            {
                dropDownList.Items.Add(new ListItem(resource.GetString("SAFTLocation" + (byte)location), ((byte)location).ToString()));
            }
        }

        #endregion
    }
}
