using System;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Xml;

namespace Web
{
    /// <summary>
    /// Small conversions the site uses on texts, numbers, dates, enums and XML nodes.
    /// </summary>
    public static class ExtensionsExtensionMethods
    {
        #region Texts

        public static bool HasContent(this string Text)
        {
            return !string.IsNullOrWhiteSpace(Text);
        }

        public static string OrIfEmpty(this string Text, string Alternative)
        {
            return Text.HasContent() ? Text : Alternative;
        }

        /// <summary>
        /// The text cut or padded on the right to the size: "AB".FixedSizeR(4, ' ') gives "AB  ".
        /// </summary>
        public static string FixedSizeR(this string Text, int Size, char Pad)
        {
            return (Text ?? "").PadRight(Size, Pad).Substring(0, Size);
        }

        public static string FixedSizeR(this int Value, int Size, char Pad)
        {
            return Value.ToString().FixedSizeR(Size, Pad);
        }

        /// <summary>
        /// The text cut or padded on the left to the size: "12".FixedSizeL(4, '0') gives "0012".
        /// </summary>
        public static string FixedSizeL(this string Text, int Size, char Pad)
        {
            Text = (Text ?? "").PadLeft(Size, Pad);
            return Text.Substring(Text.Length - Size);
        }

        public static string MaxSize(this string Text, int Size)
        {
            return Text == null || Text.Length <= Size ? Text : Text.Substring(0, Size);
        }

        public static string RemoveExtraSpaces(this string Text)
        {
            return Text == null ? null : Regex.Replace(Text.Trim(), @"\s{2,}", " ");
        }

        public static string RemoveAllSpaces(this string Text)
        {
            return Text == null ? null : Regex.Replace(Text, @"\s", "");
        }

        public static string KeepOnlyNumbers(this string Text)
        {
            return Text == null ? null : new string(Text.Where(char.IsDigit).ToArray());
        }

        public static int? ConvertToIntNull(this string Text)
        {
            int value;
            return int.TryParse(Text, out value) ? (int?)value : null;
        }

        public static string AsHTML(this string Text)
        {
            return HttpUtility.HtmlEncode(Text ?? "").Replace("\r\n", "<br />").Replace("\n", "<br />");
        }

        public static string AsSafeXML(this string Text)
        {
            return System.Security.SecurityElement.Escape(Text ?? "");
        }

        /// <summary>
        /// The text followed by its hash, as the electronic documents service identifies a serial
        /// number.
        /// </summary>
        public static string AsBase64String(this string Text)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(Text ?? ""));
        }

        public static string WithHash(this string Text)
        {
            using (SHA256 sha = SHA256.Create())
            {
                byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(Text ?? ""));
                return Text + "-" + string.Concat(hash.Take(4).Select(b => b.ToString("x2")));
            }
        }

        #endregion

        #region Numbers, dates and booleans

        /// <summary>
        /// A whole number given as text (as the point of sale's client sends it); 0 when it is
        /// not one.
        /// </summary>
        public static int AsInt32(this string Text)
        {
            return Text.AsNullableInt32() ?? 0;
        }

        /// <summary>
        /// A whole number given as text; null when the text is empty or not one.
        /// </summary>
        public static int? AsNullableInt32(this string Text)
        {
            int value;
            return int.TryParse(Text, NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? (int?)value : null;
        }

        public static string AsString(this int? Value, string Default)
        {
            return Value.HasValue ? Value.Value.ToString() : Default;
        }

        public static string AsStringWithSign(this int Value, string Format = "")
        {
            return (Value > 0 ? "+" : "") + Value.ToString(Format);
        }

        /// <summary>
        /// A date and time given as text by an outside service; null when it is not one.
        /// </summary>
        public static DateTime? AsDateTime(this string Text)
        {
            DateTime date;
            return DateTime.TryParse(Text, CultureInfo.InvariantCulture, DateTimeStyles.None, out date) ? (DateTime?)date : null;
        }

        public static string AsString(this DateTime Date)
        {
            return Date.ToString(CultureInfo.CurrentCulture);
        }

        public static string AsString(this DateTime? Date, string Default = "")
        {
            return Date.HasValue ? Date.Value.AsString() : Default;
        }

        public static string AsStringWithTime(this DateTime? Date, string Default = "")
        {
            return Date.HasValue ? Date.Value.ToString("G", CultureInfo.CurrentCulture) : Default;
        }

        public static string AsXMLTime(this DateTime Date)
        {
            return Date.ToString("HH:mm:ss", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The same moment to the second (a date sent and echoed back as text loses the rest).
        /// </summary>
        public static bool IsEqual(this DateTime Date, DateTime Other)
        {
            return Math.Abs((Date - Other).TotalSeconds) < 1;
        }

        public static string AsXMLDate(this DateTime Date)
        {
            return Date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
        }

        public static string AsXML(this bool Value)
        {
            return Value ? "true" : "false";
        }

        #endregion

        #region Enums

        public static byte AsByte(this Enum Value)
        {
            return Convert.ToByte(Value);
        }

        public static byte GetByte(this Enum Value)
        {
            return Value.AsByte();
        }

        public static int AsInt(this Enum Value)
        {
            return Convert.ToInt32(Value);
        }

        /// <summary>
        /// The enum's number as text, as codes and URL parameters carry it.
        /// </summary>
        public static string AsValuedString(this Enum Value)
        {
            return Convert.ToInt64(Value).ToString(CultureInfo.InvariantCulture);
        }

        #endregion

        #region XML

        public static string AsString(this XmlDocument Document)
        {
            return Document.OuterXml;
        }

        public static bool HasChildElement(this XmlNode Node, string Name)
        {
            return Node[Name] != null;
        }

        /// <summary>
        /// The text of the child element of that name, or of the node that the XPath (with its
        /// namespaces) selects; null when there is none.
        /// </summary>
        public static string GetInnerText(this XmlNode Node, string Name, XmlNamespaceManager Namespaces = null)
        {
            XmlNode child = Namespaces == null ? (XmlNode)Node[Name] ?? Node.SelectSingleNode(Name) : Node.SelectSingleNode(Name, Namespaces);
            return child == null ? null : child.InnerText;
        }

        public static DateTime? GetDateTime(this XmlNode Node, string Name, XmlNamespaceManager Namespaces = null)
        {
            DateTime date;
            return DateTime.TryParse(Node.GetInnerText(Name, Namespaces), CultureInfo.InvariantCulture, DateTimeStyles.None, out date) ? (DateTime?)date : null;
        }

        public static int GetInt32(this XmlNode Node, string Name, XmlNamespaceManager Namespaces = null)
        {
            int value;
            return int.TryParse(Node.GetInnerText(Name, Namespaces), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : 0;
        }

        #endregion
    }
}
