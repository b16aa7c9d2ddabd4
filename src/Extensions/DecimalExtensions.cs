using System.Globalization;
using SyroFen.CytaVik.Data;

namespace SyroFen.CytaVik.Extensions
{
    public static class DecimalExtensions
    {
        /// <summary>
        /// Formats with the configured locale, e.g. FormatPrice("C") gives "1 234,50 Kč".
        /// </summary>
        public static string FormatPrice(this decimal value, string format)
        {
            return value.ToString(format, Program.Config.Locale);
        }

        /// <summary>
        /// A price in the given currency: CZK as the locale shows it, EUR with "€".
        /// </summary>
        public static string FormatPrice(this decimal value, Currency currency)
        {
            if (currency == null || currency.Code == CurrencyCode.CZK) return value.FormatPrice("C");

            var format = (NumberFormatInfo)NumberFormatInfo.GetInstance(Program.Config.Locale).Clone();
            format.CurrencySymbol = currency.Code == CurrencyCode.EUR ? "€" : currency.Code.ToString();
            return value.ToString("C", format);
        }
    }
}
