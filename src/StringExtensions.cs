using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace SyroFen.CytaVik
{
    public static class StringExtensions
    {
        /// <summary>
        /// Splits text and converts each part to T with the invariant culture; an empty or null
        /// text gives no items. Example: "1,5,7" gives 1, 5 and 7.
        /// </summary>
        public static IEnumerable<T> Split<T>(string text, char separator)
        {
            if (string.IsNullOrEmpty(text)) yield break;

            foreach (var part in text.Split(separator))
                yield return (T)Convert.ChangeType(part.Trim(), typeof(T), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Quotes a CSV field when it holds the separator, a quote or a line break; quotes inside
        /// are doubled. Null gives an empty field.
        /// </summary>
        public static string EscapeCSV(this string text, string separator)
        {
            if (text == null) return string.Empty;
            if (text.Contains(separator) || text.IndexOfAny(new[] { '"', '\r', '\n' }) >= 0)
                return "\"" + text.Replace("\"", "\"\"") + "\"";
            return text;
        }

        public static string FirstCharToUpper(this string text)
        {
            if (string.IsNullOrEmpty(text)) return text;
            return char.ToUpperInvariant(text[0]) + text.Substring(1);
        }

        /// <summary>
        /// A hash of the characters that, unlike string.GetHashCode, is the same in every process
        /// and runtime, so it can be stored.
        /// </summary>
        public static int GetStableHashCode(this string text)
        {
            unchecked
            {
                int hash1 = 5381;
                int hash2 = hash1;

                for (int i = 0; i < text.Length; i += 2)
                {
                    hash1 = ((hash1 << 5) + hash1) ^ text[i];
                    if (i == text.Length - 1) break;
                    hash2 = ((hash2 << 5) + hash2) ^ text[i + 1];
                }

                return hash1 + hash2 * 1566083941;
            }
        }

        /// <summary>
        /// Reads "a=1&b=x+y" (a query string or a form body) into its decoded pairs. A later
        /// repeat of a key replaces the earlier value; a key without '=' gets an empty value.
        /// </summary>
        public static Dictionary<string, string> ParseQueryString(this string text)
        {
            var result = new Dictionary<string, string>();
            if (string.IsNullOrEmpty(text)) return result;

            foreach (var pair in text.TrimStart('?').Split('&'))
            {
                if (pair.Length == 0) continue;
                var pos = pair.IndexOf('=');
                var key = pos < 0 ? pair : pair.Substring(0, pos);
                var value = pos < 0 ? string.Empty : pair.Substring(pos + 1);
                result[Decode(key)] = Decode(value);
            }
            return result;
        }

        private static string Decode(string text)
        {
            return Uri.UnescapeDataString(text.Replace('+', ' '));
        }

        /// <summary>
        /// Parses a number written with a decimal point or a decimal comma ("12.5", "12,5").
        /// </summary>
        public static bool TryParseDecimal(this string text, out decimal value)
        {
            if (text == null)
            {
                value = 0;
                return false;
            }
            return decimal.TryParse(text.Trim().Replace(',', '.'), NumberStyles.Number, CultureInfo.InvariantCulture, out value);
        }

        /// <summary>
        /// Drops accents, so "Žluťoučký kůň" becomes "Zlutoucky kun".
        /// </summary>
        public static string RemoveDiacritics(this string text)
        {
            if (string.IsNullOrEmpty(text)) return text;

            var result = new StringBuilder(text.Length);
            foreach (var c in text.Normalize(NormalizationForm.FormD))
                if (CharUnicodeInfo.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark)
                    result.Append(c);
            return result.ToString().Normalize(NormalizationForm.FormC);
        }
    }
}
