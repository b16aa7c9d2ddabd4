/*
 * Describes when a product is offered: either a single Date, or a From–To span narrowed to chosen
 * weekdays. Equals compares by that content, GetHashCode mixes the three dates, and ToString
 * builds a Czech display label formatted with Program.Config.Locale, adding years only when they
 * differ from the current one.
 */
using System;

namespace SyroFen.CytaVik.Data
{
    public class ProductAvailability
    {
        public ProductAvailability() {}

        public DateTime? Date;

        public DateTime? From;
        public DateTime? To;
        public bool Monday;
        public bool Tuesday;
        public bool Wednesday;
        public bool Thursday;
        public bool Friday;
        public bool Saturday;
        public bool Sunday;

        public override bool Equals(object obj)
        {
            // Requires the exact runtime type, so a subclass instance is never equal and the cast
            // below cannot yield null.
            if (obj == null || obj.GetType() != typeof(ProductAvailability))
            {
                return false;
            }

            var other = obj as ProductAvailability;

            // Equal when this Date is set and matches the other's, or when this From and To are
            // both set and From, To and all seven weekday flags match; every other case returns
            // false.
            if ((Date.HasValue && Date == other.Date) ||
                (From.HasValue && To.HasValue && (From == other.From) && (To == other.To) && (Monday == other.Monday) && (Tuesday == other.Tuesday) && (Wednesday == other.Wednesday) && (Thursday == other.Thursday) && (Friday == other.Friday) && (Saturday == other.Saturday) && (Sunday == other.Sunday)))
            {
                return true;
            }

            return false;
        }

        public override int GetHashCode()
        {
            // unchecked lets the multiply-by-23 mixing wrap on overflow instead of throwing; the
            // weekday flags take no part in the hash.
            return unchecked(((17 * 23 + Date.GetHashCode()) * 23 + From.GetHashCode()) * 23 + To.GetHashCode());
        }

        public override string ToString()
        {
            var now = DateTime.Now;
            // A set Date takes priority over the span and weekdays; its year is printed only when
            // it differs from the current year.
            if (Date != null)
            {
                return Date.Value.Year == now.Year ? Date.Value.ToString("ddd, d. MMMM", Program.Config.Locale) : Date.Value.ToString("ddd, d. MMMM yyyy", Program.Config.Locale);
            }

            // No Date and no weekday selected yields this fixed label, whatever From and To hold.
            if (!Monday && !Tuesday && !Wednesday && !Thursday && !Friday && !Saturday && !Sunday)
            {
                return "Nezobrazovat";
            }

            // A missing bound becomes DateTime.MinValue, so the formatting below still runs
            // instead of failing on null.
            var from = From.GetValueOrDefault();
            var to = To.GetValueOrDefault();

            string result;
            // Both ends on one calendar day: the date is printed once with From's time, then only
            // To's time; the year appears when From is not in the current year.
            if (from.Date == to.Date)
            {
                result = from.Year != now.Year ? $"{from.ToString("ddd, d. MMMM yyyy HH:mm", Program.Config.Locale)} - {to.ToString("HH:mm", Program.Config.Locale)}" : $"{from.ToString("ddd, d. MMMM HH:mm", Program.Config.Locale)} - {to.ToString("HH:mm", Program.Config.Locale)}";
            }
            else
            {
                // Ends on different days each print date and time, with a two-digit year on both
                // when the years differ or From lies outside the current year.
                result = from.Year != to.Year || (from.Year != now.Year) ? $"{from.ToString("ddd, d. MMMM yy HH:mm", Program.Config.Locale)} - {to.ToString("ddd, d. MMMM yy HH:mm", Program.Config.Locale)}" : $"{from.ToString("ddd, d. MMMM HH:mm", Program.Config.Locale)} - {to.ToString("ddd, d. MMMM HH:mm", Program.Config.Locale)}";
            }
            
            // A suffix is added only when at least one weekday is off; with all seven on, nothing
            // is appended.
            if (!Monday || !Tuesday || !Wednesday || !Thursday || !Friday || !Saturday || !Sunday)
            {
                // Weekends only and each single weekday get a fixed phrase; every other
                // combination falls through to the abbreviation list.
                if (!Monday && !Tuesday && !Wednesday && !Thursday && !Friday && Saturday && Sunday)
                {
                    result += ", pouze víkendy";
                }
                else if (Monday && !Tuesday && !Wednesday && !Thursday && !Friday && !Saturday && !Sunday)
                {
                    result += ", pouze pondělky";
                }
                else if (!Monday && Tuesday && !Wednesday && !Thursday && !Friday && !Saturday && !Sunday)
                {
                    result += ", pouze úterky";
                }
                else if (!Monday && !Tuesday && Wednesday && !Thursday && !Friday && !Saturday && !Sunday)
                {
                    result += ", pouze středy";
                }
                else if (!Monday && !Tuesday && !Wednesday && Thursday && !Friday && !Saturday && !Sunday)
                {
                    result += ", pouze čtvrtky";
                }
                else if (!Monday && !Tuesday && !Wednesday && !Thursday && Friday && !Saturday && !Sunday)
                {
                    result += ", pouze pátky";
                }
                else if (!Monday && !Tuesday && !Wednesday && !Thursday && !Friday && Saturday && !Sunday)
                {
                    result += ", pouze soboty";
                }
                else if (!Monday && !Tuesday && !Wednesday && !Thursday && !Friday && !Saturday && Sunday)
                {
                    result += ", pouze neděle";
                } else
                {
                    result += ", pouze";
                    // count puts a comma before every abbreviation but the first, e.g. Monday,
                    // Wednesday and Friday append ", pouze po, st, pá".
                    int count = 0;
                    if (Monday)
                    {
                        result += (count++ == 0 ? "" : ",") + " po";
                    }
                    if (Tuesday)
                    {
                        result += (count++ == 0 ? "" : ",") + " út";
                    }
                    if (Wednesday)
                    {
                        result += (count++ == 0 ? "" : ",") + " st";
                    }
                    if (Thursday)
                    {
                        result += (count++ == 0 ? "" : ",") + " čt";
                    }
                    if (Friday)
                    {
                        result += (count++ == 0 ? "" : ",") + " pá";
                    }
                    if (Saturday)
                    {
                        result += (count++ == 0 ? "" : ",") + " so";
                    }
                    if (Sunday)
                    {
                        result += (count++ == 0 ? "" : ",") + " ne";
                    }
                }
            }

            return result;
        }
    }
}
