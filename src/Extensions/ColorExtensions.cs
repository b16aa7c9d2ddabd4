using System;
using System.Drawing;

namespace SyroFen.CytaVik.Extensions
{
    public static class ColorExtensions
    {
        /// <summary>
        /// A negative amount darkens towards black, a positive one lightens towards white:
        /// -0.25 takes a quarter off each channel. Alpha is kept.
        /// </summary>
        public static Color Change(this Color color, decimal amount)
        {
            return amount < 0
                ? color.ChangeTo(Color.FromArgb(color.A, Color.Black), (double)-amount)
                : color.ChangeTo(Color.FromArgb(color.A, Color.White), (double)amount);
        }

        /// <summary>
        /// Moves each channel the given part of the way to the target: 0 keeps the color, 1 gives
        /// the target.
        /// </summary>
        public static Color ChangeTo(this Color color, Color target, double amount)
        {
            amount = Math.Max(0, Math.Min(1, amount));
            return Color.FromArgb(
                Blend(color.A, target.A, amount),
                Blend(color.R, target.R, amount),
                Blend(color.G, target.G, amount),
                Blend(color.B, target.B, amount));
        }

        private static int Blend(int from, int to, double amount)
        {
            return (int)Math.Round(from + (to - from) * amount);
        }
    }
}
