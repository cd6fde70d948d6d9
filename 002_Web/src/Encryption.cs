using System;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace Web
{
    /// <summary>
    /// Encryption of the values the databases keep encrypted (personal data, licence fields), and
    /// the hashes of passwords and messages.
    /// The generic encryption keeps the length of the text, so an encrypted value fits the column
    /// of the plain one: each printable character is shifted inside the printable characters by a
    /// key stream drawn from the key and the character's position; other characters stay as they
    /// are. The lists show encrypted values HTML-encoded before they decrypt them, so the
    /// characters that HTML encodes (&lt; &gt; &amp; quotes) are neither written nor shifted.
    /// </summary>
    public static class Encryption
    {
        private const string DEFAULT_KEY = "DorneTia.ValleBex.Web";
        private static readonly string PRINTABLE = new string(Enumerable.Range(32, 95).Select(c => (char)c).Where(c => "<>&'\"".IndexOf(c) < 0).ToArray());
        private const string DATE_FORMAT = "yyyyMMddHHmmss";
        private const string KEY_DATE_FORMAT = "yyyyMMdd";
        private const string ALPHABET = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
        private const string KEY_ALPHABET = "0123456789ABCDEFGHJKLMNPQRSTUVWXYZ";

        #region Generic encryption

        public static string GenericEncryptWithKey(string Text)
        {
            return GenericEncryptWithKey(Text, DEFAULT_KEY);
        }

        public static string GenericEncryptWithKey(string Text, string Key)
        {
            return Shift(Text, Key, 1);
        }

        public static string GenericDecryptWithKey(string Text)
        {
            return GenericDecryptWithKey(Text, DEFAULT_KEY);
        }

        public static string GenericDecryptWithKey(string Text, string Key)
        {
            return Shift(Text, Key, -1);
        }

        private static string Shift(string Text, string Key, int Direction)
        {
            if (string.IsNullOrEmpty(Text))
            {
                return Text ?? "";
            }
            byte[] stream = KeyStream(Key, Text.Length);
            StringBuilder result = new StringBuilder(Text.Length);
            for (int i = 0; i < Text.Length; i++)
            {
                int c = PRINTABLE.IndexOf(Text[i]);
                if (c < 0)
                {
                    result.Append(Text[i]);
                    continue;
                }
                int shifted = ((c + Direction * (stream[i] % PRINTABLE.Length)) % PRINTABLE.Length + PRINTABLE.Length) % PRINTABLE.Length;
                result.Append(PRINTABLE[shifted]);
            }
            return result.ToString();
        }

        /// <summary>
        /// SHA-256 of the key and a block counter, block after block, as long as needed.
        /// </summary>
        private static byte[] KeyStream(string Key, int Length)
        {
            byte[] stream = new byte[Length];
            using (SHA256 sha = SHA256.Create())
            {
                for (int block = 0; block * 32 < Length; block++)
                {
                    byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(Key + "#" + block));
                    Array.Copy(hash, 0, stream, block * 32, Math.Min(32, Length - block * 32));
                }
            }
            return stream;
        }

        #endregion

        #region Dates

        public static string EncryptDate(DateTime Date)
        {
            return GenericEncryptWithKey(Date.ToString(DATE_FORMAT, CultureInfo.InvariantCulture));
        }

        public static DateTime? DecryptDate(string EncryptedDate)
        {
            DateTime date;
            if (!string.IsNullOrEmpty(EncryptedDate) && DateTime.TryParseExact(GenericDecryptWithKey(EncryptedDate), DATE_FORMAT, CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
            {
                return date;
            }
            return null;
        }

        #endregion

        #region Hashes

        private static byte[] Hash(string Text)
        {
            using (SHA256 sha = SHA256.Create())
            {
                return sha.ComputeHash(Encoding.UTF8.GetBytes(Text ?? ""));
            }
        }

        /// <summary>
        /// A one-way hash of 20 letters, as the password columns keep it.
        /// </summary>
        public static string AlfabeticHash(string Text)
        {
            return new string(Hash(Text).Take(20).Select(b => ALPHABET[b % ALPHABET.Length]).ToArray());
        }

        /// <summary>
        /// A one-way form of a phone number, kept for searches: only its digits count.
        /// </summary>
        public static string SimpleEncryptOneWay(string Text)
        {
            string digits = new string((Text ?? "").Where(char.IsDigit).ToArray());
            return digits.Length == 0 ? "" : Convert.ToBase64String(Hash(digits));
        }

        /// <summary>
        /// The hash of a content, encrypted: what a message carries to prove its content.
        /// </summary>
        public static string HashAndEncrypt(string Text)
        {
            return GenericEncryptWithKey(Convert.ToBase64String(Hash(Text)));
        }

        #endregion

        #region Licence keys

        /// <summary>
        /// A key of the given length drawn from the two values.
        /// </summary>
        public static string KeyGenerator(string Value1, string Value2, int Length)
        {
            byte[] stream = KeyStream((Value1 ?? "") + "|" + (Value2 ?? ""), Length);
            return new string(stream.Select(b => KEY_ALPHABET[b % KEY_ALPHABET.Length]).ToArray());
        }

        /// <summary>
        /// A soft key is the key followed by its expiry date (yyyyMMdd).
        /// </summary>
        public static string ExtractKeyInKey(string SoftKey)
        {
            if (string.IsNullOrEmpty(SoftKey) || SoftKey.Length <= KEY_DATE_FORMAT.Length)
            {
                return "";
            }
            return SoftKey.Substring(0, SoftKey.Length - KEY_DATE_FORMAT.Length);
        }

        public static DateTime? ExtractDateInKey(string SoftKey)
        {
            DateTime date;
            if (!string.IsNullOrEmpty(SoftKey) && SoftKey.Length > KEY_DATE_FORMAT.Length
                && DateTime.TryParseExact(SoftKey.Substring(SoftKey.Length - KEY_DATE_FORMAT.Length), KEY_DATE_FORMAT, CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
            {
                return date;
            }
            return null;
        }

        #endregion
    }
}
