/*
 * Wraps the platform's stock brushes and builds solid brushes from the Colors palette, so drawing
 * code uses one shared set of brushes.
 */
using System.Drawing;

namespace SyroFen.CytaVik {
	internal class Brushes {
		public static readonly Brush Black = System.Drawing.Brushes.Black;
		public static readonly Brush DimGray = System.Drawing.Brushes.DimGray;
		public static readonly Brush White = System.Drawing.Brushes.White;
		public static readonly Brush WhiteSmoke = System.Drawing.Brushes.WhiteSmoke;
		public static readonly Brush Danger = new SolidBrush(Colors.Danger);
		public static readonly Brush Success = new SolidBrush(Colors.Success);
		public static readonly Brush Title = new SolidBrush(Colors.TitleColor);
		/// <summary>
		/// Text, AppBackground and PanelBackground can be reassigned. Each is built once, from the
		/// Colors value current when this type initializes, and later changes to Colors don't reach
		/// it.
		/// </summary>
		public static Brush Text = new SolidBrush(Colors.TextColor);
		public static Brush AppBackground = new SolidBrush(Colors.AppBackColor);
		public static Brush PanelBackground = new SolidBrush(Colors.PanelBackColor);
		public static readonly Brush[] PanelListBackgrounds = new Brush[] { new SolidBrush(Colors.PanelListBackgroundColors[0]), new SolidBrush(Colors.PanelListBackgroundColors[1]), new SolidBrush(Colors.MouseDownTileBackColor) };
	}
}
