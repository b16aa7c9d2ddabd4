/*
 * Formats a start and end time as one string and drops any end-date parts that repeat the start's
 * year, month or day.
 */
using System;

namespace SyroFen.CytaVik {
   public class DateTimeRange {
      public DateTime Start { get; private set; }
      public DateTime End { get; private set; }
      public DateTimeRange(DateTime start, DateTime end) {
         Start = start;
         End = end;
      }
      public string ToString(string formatStart, string formatEnd, string separator) {
         // Compares full DateTime values, including time of day.
         if (Start == End) return Start.ToString(formatStart);
         if (Start.Year == End.Year) {
            formatEnd = formatEnd.Replace("y", String.Empty);
            if (Start.Month == End.Month) {
               formatEnd = formatEnd.Replace("M", String.Empty);
               if (Start.Day == End.Day) {
                  formatEnd = formatEnd.Replace("d", String.Empty);
               }
            }
         }
         string trimmedEnd = formatEnd.Trim(' ', ',', '.');
         if (trimmedEnd.Length == 0) return Start.ToString(formatStart);
         // Replace strips every y, M or d character, literals included. A leftover single
         // character such as "d" would be read as a standard format, so the % prefix makes it
         // custom. For example, "d.M.yyyy" within one month trims to "d" and becomes "%d".
         if (trimmedEnd.Length == 1) trimmedEnd = "%" + trimmedEnd;
         return Start.ToString(formatStart) + " " + separator + " " + End.ToString(trimmedEnd);
      }
      public string ToString(string format, string separator) {
         return ToString(format, format, separator);
      }
   }
}
