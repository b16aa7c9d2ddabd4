using System;

namespace SyroFen.CytaVik
{
    /// <summary>
    /// A time of day, shown as "HH:mm". Two times are equal when their hours, minutes and
    /// seconds are.
    /// </summary>
    public class Time
    {
        public int Hours { get; }
        public int Minutes { get; }
        public int Seconds { get; }

        public Time(int hours, int minutes, int seconds)
        {
            Hours = hours;
            Minutes = minutes;
            Seconds = seconds;
        }

        public static Time FromDateTime(DateTime dateTime)
        {
            return new Time(dateTime.Hour, dateTime.Minute, dateTime.Second);
        }

        public override bool Equals(object obj)
        {
            var time = obj as Time;
            return time != null && time.Hours == Hours && time.Minutes == Minutes && time.Seconds == Seconds;
        }

        public override int GetHashCode()
        {
            return (Hours * 60 + Minutes) * 60 + Seconds;
        }

        public override string ToString()
        {
            return Hours.ToString("00") + ":" + Minutes.ToString("00");
        }
    }
}
