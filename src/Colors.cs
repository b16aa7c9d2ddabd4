/*
 * Holds the app's color palette as static fields. Static initializers run in textual order, so
 * fields derived from others, such as the tile and list colors, take the source value as it is at
 * that moment. Color is a struct, so later reassignment of a non-readonly source does not update
 * the fields that were derived from it.
 */
using System;
using System.Drawing;
using SyroFen.CytaVik.Extensions;

namespace SyroFen.CytaVik {
   internal static class Colors {
      public static readonly Color Danger = Color.FromArgb(219, 82, 75);
      public static readonly Color Info = Color.FromArgb(86, 192, 224);
      public static readonly Color Success = Color.FromArgb(27, 191, 137);
      public static readonly Color Warning = Color.FromArgb(247, 175, 62);

      public static readonly Color WindowsButtonHoverBackColor = Color.FromArgb(229, 241, 251);
      public static readonly Color WindowsButtonHoverBorderColor = Color.FromArgb(0, 120, 215);
      public static readonly Color SelectionRectangleBorderColor = Color.FromArgb(246, 168, 33);
      public static readonly Brush SelectionRectangleBackground = new SolidBrush(Color.FromArgb(245, 250, 255));
      public static readonly Brush TableSelectionBackground = new SolidBrush(Color.FromArgb(96, Color.Orange));
      public static readonly Color TableSelectionBorderColor = Color.Orange;

      public static Color AppBackColor = Color.FromArgb(45, 48, 56);
      public static Color PanelBackColor = Color.FromArgb(58, 61, 70);
      public static readonly Color MouseDownBackColor = Color.FromArgb(204, 119, 41);

      public static readonly Color TitleColor = Color.FromArgb(246, 168, 33);
      public static Color TextColor = Color.FromArgb(148, 155, 162);
      public static Color Muted = Color.FromArgb(74, 77, 81);
      public static Color ButtonDefaultBackColor = Color.FromArgb(97, 103, 121);
      /// <summary>
      /// Derived once during type initialization from Success and Danger through the Change
      /// extension.
      /// </summary>
      public static readonly Color ButtonSuccessBackColor = Success.Change(-0.25m);
      public static readonly Color ButtonDangerBackColor = Danger.Change(-0.2m);

      /// <summary>
      /// Copies PanelBackColor at initialization. Changing PanelBackColor later leaves this value
      /// as it was.
      /// </summary>
      public static Color TileBackColor = PanelBackColor;
      [Obsolete]
      public static readonly Color MouseOverTileBackColor = Color.FromArgb((AppBackColor.R + 255 * 2) / 3, (AppBackColor.G + 255 * 2) / 3, (AppBackColor.B + 255 * 2) / 3);
      public static Color TileMouseOverBackColor = Color.FromArgb(68, 70, 79);
      [Obsolete]
      public static readonly Color MouseDownTileBackColor = Color.FromArgb((2 * AppBackColor.B + 255) / 3, (2 * AppBackColor.G + 255) / 3, (2 * AppBackColor.R + 255) / 3);
      public static Color TileMouseDownBackColor = Color.FromArgb(81, 83, 91);
      public static readonly Color TileSelectedBackColor = TitleColor;

      public static readonly Color Description = Color.FromArgb(119, 119, 119);

      public static readonly Color InputBackground = Color.FromArgb(73, 75, 84);
      public static readonly Color InputText = Color.FromArgb(153, 153, 153);

      public static readonly Color[] ListBackgroundColors = { Color.White, Color.FromArgb(240, 240, 240) };
      /// <summary>
      /// Index 0 copies PanelBackColor at initialization. Brushes builds its panel list brushes
      /// from indexes 0 and 1.
      /// </summary>
      public static Color[] PanelListBackgroundColors = { Colors.PanelBackColor, Color.FromArgb(68, 70, 79) };
      public static readonly Color HighlightedListItemBackColor = Color.FromArgb(255, 232, 205);
      public static Color[] AdministrationPanelListBackgroundColors = { Color.White, Color.WhiteSmoke };
   }
}
