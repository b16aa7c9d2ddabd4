/*
 * Shows products as a scrollable grid of coloured tiles, with an optional second list placed after
 * the first starting on a new row. OnResize derives the column count, row count and actual tile
 * size from the client width, and the tile-index helpers map mouse points and tile indices to
 * rectangles and list positions using that layout. Dragging with the button held scrolls the
 * content, holding still runs a long-click timer that draws a progress bar, and releasing raises
 * ProductClicked or ProductClickedLong. A second timer fades a short highlight on clicked tiles.
 * Painting walks both lists, drawing only tiles that meet the clip rectangle.
 */
using SyroFen.CytaVik.Data;
using SyroFen.CytaVik.Extensions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

namespace SyroFen.CytaVik.UI.Controls
{
  [DesignerCategory("Code")]
  [ToolboxBitmap(typeof(Panel))]
  [ToolboxItem(true)]
  internal class ProductsPanel : DoubleBufferedPanel
  {
    #region constants

    /// <summary>
    /// Fully transparent black; a product with this colour is painted with the panel's own brushes
    /// instead of a tint of its colour.
    /// </summary>
    private static readonly Color undefinedColor = Color.FromArgb(0);
    private static readonly Color colorItemSelected = Color.FromArgb(153, 209, 255);
    private static readonly Color colorItemClicked = Color.FromArgb(255, 209, 153);
    private static readonly Color colorGrid = Color.FromArgb(214, 214, 214);
    private static readonly SolidBrush colorItemTitle = new SolidBrush(Color.White);

    #endregion constants

    #region properties

    /// <summary>
    /// Minimum tile size; OnResize widens tiles to share out spare width and keeps the result in
    /// itemSize.
    /// </summary>
    [Category("Appearance")]
    public Size ItemSize { get; set; } = DefaultItemSize;

    [Category("Appearance")]
    public Padding TileMargin { get; set; } = new Padding(3);

    /// <summary>
    /// When false, pressing never starts the long-click timer, so ProductClickedLong can only come
    /// from the right mouse button.
    /// </summary>
    public bool LongClickEnabled { get; set; } = true;

    #endregion properties

    #region delegates

    public delegate void ProductClickedEventHandler(ProductClickedEventArgs e);

    #endregion delegates

    #region events

    [Category("Action")]
    public event ProductClickedEventHandler ProductClicked;

    [Category("Action")]
    public event ProductClickedEventHandler ProductClickedLong;

    #endregion events

    #region static fields

    public static float DefaultBaseFontSize = 9f;
    public static Size DefaultItemSize = new Size(140, 72);
    private static SolidBrush backgroundBrush = new SolidBrush(Color.FromArgb(218, 220, 232));
    /// <summary>
    /// Hover background, blended from the panel background toward Colors.TitleColor with factor 0.4
    /// through ChangeTo.
    /// </summary>
    private static SolidBrush bgMouseOver = new SolidBrush(backgroundBrush.Color.ChangeTo(Colors.TitleColor, 0.4));
    private static SolidBrush bgMouseDown = new SolidBrush(Colors.TitleColor);

    #endregion static fields

    #region private fields

    private Font productNameFont;
    private Font productPriceFont;
    private Font productNumberFont;
    private StringFormat tileStringFormat, productNumberStringFormat;
    private List<SimpleProduct> products;
    /// <summary>
    /// Tiles for these follow the products list, beginning on the row after it, with a blank row in
    /// between when products fill their last row exactly.
    /// </summary>
    private List<SimpleProduct> underlineProducts;
    private Size itemSize = DefaultItemSize;
    /// <summary>
    /// scrolling becomes true once a drag moves 5 pixels; it hides the selection highlight and
    /// stops the release from counting as a click.
    /// </summary>
    private bool mouseDown, scrolling;
    /// <summary>
    /// cursorY and scrollY are the pointer position and scroll offset recorded at press time, used
    /// as the anchor while dragging.
    /// </summary>
    private int cursorY, scrollY, columns, rows;
    /// <summary>
    /// Both hold tile indices, not list positions; -1 means no tile. Keeping the previous value
    /// lets a change repaint only the old and new tiles.
    /// </summary>
    private int selectedIndex = -1, previousSelectedIndex = -1;
    private float baseFontSize = DefaultBaseFontSize;

    #endregion private fields

    #region LongClick

    private Rectangle selectedRectangle;
    private int longClickTicks = 0;
    private Timer longClick = new Timer();
    /// <summary>
    /// With a 10 ms interval, the long click completes after 30 ticks; the bar starts showing after
    /// a third of them.
    /// </summary>
    private const int longClickTicksMax = 30;

    #endregion LongClick

    #region Animation

    private Timer clickAnimation = new Timer();
    private const int clickAnimationTicksMax = 24;
    /// <summary>
    /// Keyed by the tile rectangle at click time; painting finds an entry only when a tile's
    /// current rectangle equals that key.
    /// </summary>
    private Dictionary<Rectangle, int> animationTicks = new Dictionary<Rectangle, int>();

    #endregion Animation

    #region constructors

    public ProductsPanel()
      : base()
    {
      productNameFont = new Font(Font.FontFamily, DefaultBaseFontSize, FontStyle.Bold);
      productPriceFont = new Font(Font.FontFamily, 8.5f);
      productNumberFont = new Font(Font.FontFamily, 8.5f);
      tileStringFormat = new StringFormat()
      {
        Alignment = StringAlignment.Center,
        LineAlignment = StringAlignment.Center
      };
      productNumberStringFormat = new StringFormat()
      {
        Alignment = StringAlignment.Far,
        LineAlignment = StringAlignment.Far
      };
      MinimumSize = new Size(180, 0);
      MouseDown += OnMouseDown;
      MouseMove += OnMouseMove;
      MouseUp += OnMouseUp;
      Paint += OnPaint;
      Resize += OnResize;
      Scroll += OnScroll;

      longClick.Interval = 10;
      longClick.Tick += (s, e) =>
      {
        // Counts up to the maximum, repainting the held tile so its progress bar grows, then stops
        // the timer with the count left at the maximum.
        if (longClickTicks < longClickTicksMax)
        {
          longClickTicks++;
          Invalidate(selectedRectangle);
        }
        else
        {
          longClick.Enabled = false;
        }
      };

      clickAnimation.Interval = 8;
      clickAnimation.Tick += (s, e) =>
      {
        if (animationTicks.Count > 0)
        {
          foreach (Rectangle r in animationTicks.Keys.ToArray())
          {
            // Post-decrement: an entry starting at 24 repaints on 25 ticks (ending at -1) and is
            // removed on the next, so the fade runs from full down to zero.
            if (animationTicks[r]-- < 0)
            {
              animationTicks.Remove(r);
            }
            else
            {
              Invalidate(r);
            }
          }
        }
        else
        {
          // With no animations left the timer stops and one full repaint clears any leftover tint.
          clickAnimation.Enabled = false;
          Invalidate();
        }
      };
    }

    #endregion constructors

    #region properties
    public float BaseFontSize
    {
      get
      {
        return baseFontSize;
      }

      set
      {
        baseFontSize = value;
        productNameFont = new Font(Font.FontFamily, value, FontStyle.Bold);
        // Price and number fonts follow the base size; a base of 9 gives about 8.51, close to the
        // 8.5 the constructor uses.
        productPriceFont = new Font(Font.FontFamily, value * 0.94555557f);
        productNumberFont = new Font(Font.FontFamily, value * 0.94555557f);
      }
    }

    public List<SimpleProduct> Products
    {
      get
      {
        return products;
      }

      set
      {
        // Remembers the product under the selected tile so the selection can survive a new list
        // when the same tile still shows a product with the same Id; otherwise it is cleared.
        SimpleProduct oldSelectedProduct = null;

        if (products != null && products.Count > 0)
        {
          int oldSelectedProductIndex = GetProductIndex(selectedIndex);

          if (oldSelectedProductIndex > 0)
          {
            oldSelectedProduct = selectedIndex < products.Count ?
              products[oldSelectedProductIndex] : underlineProducts[oldSelectedProductIndex];
          }
        }

        products = value;

        if (oldSelectedProduct != null && products != null && products.Count > 0)
        {
          int newSelectedProductIndex = GetProductIndex(selectedIndex);
          if (newSelectedProductIndex > 0)
          {
            SimpleProduct newSelectedProduct = selectedIndex < products.Count ?
              products[newSelectedProductIndex] : underlineProducts[newSelectedProductIndex];

            if (newSelectedProduct == null || oldSelectedProduct.Id != newSelectedProduct.Id)
            {
              selectedIndex = -1;
            }
          }
          else
          {
            selectedIndex = -1;
          }
        }
        else
        {
          selectedIndex = -1;
        }

        // New contents can change row count and scroll range, so the layout is rebuilt and the
        // panel repainted.
        OnResize(this, EventArgs.Empty);
      }
    }

    public List<SimpleProduct> UnderlineProducts
    {
      get
      {
        return underlineProducts;
      }

      set
      {
        bool relayoutNeeded;

        // Relayout happens when the list appears, disappears or changes count; a same-sized
        // replacement is only assigned, without a repaint.
        if (underlineProducts != null || value == null)
        {
          if (underlineProducts == null || value != null)
          {
            if (underlineProducts != null && value != null)
              relayoutNeeded = underlineProducts.Count != value.Count;
            else
              relayoutNeeded = false;
          }
          else
            relayoutNeeded = true;
        }
        else
          relayoutNeeded = true;

        underlineProducts = value;

        if (relayoutNeeded)
          OnResize(this, EventArgs.Empty);
      }
    }
    #endregion properties
    #region util

    public void Deselect()
    {
      // Also drops pending click animations, so faded tiles lose their tint at the next paint.
      selectedIndex = -1;
      animationTicks.Clear();

      if (selectedIndex != previousSelectedIndex)
      {
        longClickTicks = 0;
        if (selectedIndex != -1)
          Invalidate(selectedRectangle);

        if (previousSelectedIndex != -1)
          Invalidate(GetTileRectangle(previousSelectedIndex));
      }

      previousSelectedIndex = selectedIndex;
    }

    private Rectangle GetTileRectangle(Point point)
    {
      // Snaps a point to the column and row it falls in, by integer division and multiplication by
      // the tile size.
      int x = point.X / itemSize.Width * itemSize.Width;
      int y = (point.Y / itemSize.Height) * itemSize.Height + (VerticalScroll.Value % itemSize.Height);
      return new Rectangle(x + TileMargin.Left, y + TileMargin.Top, itemSize.Width - TileMargin.Horizontal, itemSize.Height - TileMargin.Vertical);
    }

    private Rectangle GetTileRectangle(int index)
    {
      // Example: 3 columns, 140x72 tiles, index 4 gives column 1 row 1, so x = 140 and y = 72
      // minus the scroll value, before the margin inset.
      int x = (index % columns) * itemSize.Width;
      int y = ((index / columns) * itemSize.Height) - VerticalScroll.Value;
      return new Rectangle(x + TileMargin.Left, y + TileMargin.Top, itemSize.Width - TileMargin.Horizontal, itemSize.Height - TileMargin.Vertical);
    }

    private int GetTileIndex(Point point)
    {
      // Points in the spare strip right of the last whole column yield -1.
      if (GetTileRectangle(point).X >= columns * itemSize.Width)
      {
        return -1;
      }
      else
      {
        // Adds the scroll offset before dividing: with 72-pixel tiles, 3 columns, scroll 100 and a
        // point at (150, 10), row 1 and column 1 give index 4.
        return ((point.Y + VerticalScroll.Value) / itemSize.Height) * columns + point.X / itemSize.Width;
      }
    }

    /// <summary>
    /// Maps a tile index to a position in products or underlineProducts, or -1 for an empty tile.
    /// </summary>
    private int GetProductIndex(int index)
    {
      if (products != null && index < products.Count)
      {
        return index;
      }
      else if (underlineProducts != null)
      {
        int underlineStart = 0;

        if (products != null && products.Count > 0)
        {
          // Start of the second list: with 4 columns, 5 products give (5 + 4) / 4 * 4 = 8, so
          // tiles 5 to 7 are empty and tile 9 maps to underlineProducts[1]; 4 products also give
          // 8, leaving row 1 blank.
          underlineStart = (products.Count + columns) / columns * columns;
        }

        if (underlineStart <= index && index < underlineStart + underlineProducts.Count)
        {
          if (products != null)
          {
            return index - underlineStart;
          }
          else
          {
            return index;
          }
        }
      }
      return -1;
    }

    private bool IsTileEmpty(int index)
    {
      return GetProductIndex(index) < 0;
    }
    #endregion util

    #region events

    public void OnResize(object sender, EventArgs e)
    {
      // Whole tiles that fit the width, at least one even when the panel is narrower than a tile.
      columns = ClientSize.Width / ItemSize.Width;
      if (columns == 0)
      {
        columns = 1;
      }
      rows = 0;

      if (products != null)
      {
        // Integer ceiling division: 5 products in 4 columns need 2 rows.
        // With underline products present, an exact multiple also gets the gap row.
        rows += (underlineProducts != null && underlineProducts.Count > 0 && products.Count > 0) ?
          (products.Count + columns) / columns : (products.Count + columns - 1) / columns;
      }

      if (underlineProducts != null)
      {
        rows += (underlineProducts.Count + columns - 1) / columns;
      }

      // Spreads leftover width across columns: width 500 with 140-wide tiles gives 3 columns and
      // 80 spare, so each tile becomes 140 + 26 = 166 wide.
      itemSize = new Size(ItemSize.Width + ClientSize.Width % ItemSize.Width / columns, ItemSize.Height);

      // The scroll range comes from the row count, so every row can be reached.
      AutoScrollMinSize = new Size(0, rows * itemSize.Height);

      Invalidate();
    }

    private void OnMouseDown(object sender, MouseEventArgs e)
    {
      if (!mouseDown)
      {
        cursorY = e.Y;
        scrollY = -AutoScrollPosition.Y;
        Invalidate(selectedRectangle);
      }
      mouseDown = true;

      if (LongClickEnabled)
      {
        longClick.Enabled = true;
      }
    }

    private void OnMouseMove(object sender, MouseEventArgs e)
    {
      if (mouseDown)
      {
        // The content follows the pointer: moving down by d from the press point scrolls up by d
        // from the offset recorded on press.
        AutoScrollPosition = new Point(0, scrollY - (e.Y - cursorY));
        // Past 5 pixels the press counts as a scroll, so the long click is cancelled and the
        // release will not raise a click.
        if (Math.Abs(e.Y - cursorY) >= 5)
        {
          longClick.Enabled = false;
          scrolling = true;
          Invalidate(selectedRectangle);
          return;
        }
      }

      // Reads the pointer from Cursor.Position, so hover updates also follow drag moves under the
      // 5-pixel threshold.
      int index = GetTileIndex(PointToClient(Cursor.Position));
      selectedIndex = IsTileEmpty(index) ? -1 : index;
      if (selectedIndex != -1)
      {
        selectedRectangle = GetTileRectangle(selectedIndex);
      }
      if (selectedIndex != previousSelectedIndex)
      {
        longClickTicks = 0;
        if (selectedIndex != -1)
          Invalidate(selectedRectangle);

        if (previousSelectedIndex != -1)
          Invalidate(GetTileRectangle(previousSelectedIndex));
      }

      previousSelectedIndex = selectedIndex;
    }

    private void OnMouseUp(object sender, MouseEventArgs e)
    {
      longClick.Enabled = false;
      mouseDown = false;

      if (!scrolling)
      {
        int index = GetProductIndex(selectedIndex);
        if (index >= 0)
        {
          SimpleProduct product = (products != null && products.Count > 0 && selectedIndex < products.Count) ?
            products[index] : underlineProducts[index];

          // The tick counter stops at exactly the maximum, so a held press that ran to completion
          // or any right-button release raises the long event instead of the normal click.
          if (longClickTicks == longClickTicksMax || e.Button == MouseButtons.Right)
          {
            ProductClickedLong?.Invoke(new ProductClickedEventArgs()
            {
              Product = product
            });
          }
          else
          {
            Rectangle rect = GetTileRectangle(selectedIndex);

            // Clicking a tile already fading restarts its fade at full strength.
            if (animationTicks.ContainsKey(rect))
              animationTicks[rect] = clickAnimationTicksMax;
            else
              animationTicks.Add(rect, clickAnimationTicksMax);

            clickAnimation.Enabled = true;

            ProductClicked?.Invoke(new ProductClickedEventArgs()
            {
              Rectangle = rect,
              Product = product
            });
          }
        }
      }

      // Ends the drag and resets the long-click count whether or not a click was raised.
      scrolling = false;
      longClickTicks = 0;
      Invalidate(selectedRectangle);
    }

    private void OnPaint(object sender, PaintEventArgs e)
    {
      int i = 0;
      if (products != null)
      {
        foreach (SimpleProduct product in products)
        {
          Rectangle tileRect = GetTileRectangle(i);

          if (tileRect.IntersectsWith(e.ClipRectangle))
          {
            PaintProduct(e.Graphics, product, i, tileRect);
          }
          i++;
        }
      }

      if (underlineProducts != null)
      {
        // Uses the same start index as GetProductIndex so painted tiles match hit testing.
        int j = i == 0 ? 0 : (i + columns) / columns * columns;
        foreach (SimpleProduct product in underlineProducts)
        {
          Rectangle tileRect = GetTileRectangle(j);

          if (tileRect.IntersectsWith(e.ClipRectangle))
          {
            PaintProduct(e.Graphics, product, j, tileRect);
          }
          j++;
        }
      }
    }

    private void PaintProduct(Graphics g, SimpleProduct product, int index, Rectangle tileRectangle)
    {
      int x = (index % columns) * itemSize.Width;
      int y = ((index / columns) * itemSize.Height) - VerticalScroll.Value;

      Rectangle rectProduct = new Rectangle(x + TileMargin.Left, y + TileMargin.Top, itemSize.Width - TileMargin.Horizontal, itemSize.Height - TileMargin.Vertical);

      // Runs from 1 just after a click down to 0, weighting the blend toward the pressed colour.
      double animationValue = animationTicks.ContainsKey(tileRectangle) ?
        (double)animationTicks[tileRectangle] / (double)clickAnimationTicksMax : 0;

      if (!scrolling && index == selectedIndex)
      {
        // The bar only appears after the first third: progress is (ticks - 10) / 20, so 20 ticks
        // fill half the tile width.
        if (longClickTicks > longClickTicksMax / 3)
        {
          if (product.Color == undefinedColor)
          {
            g.FillRectangle(bgMouseOver, rectProduct);
          }
          else
          {
            using (SolidBrush colorBrush = new SolidBrush(product.Color.ChangeTo(Color.White, 0.3)))
            {
              g.FillRectangle(colorBrush, rectProduct);
            }
          }

          float mul = ((float)longClickTicks - longClickTicksMax / 3) / (longClickTicksMax - (longClickTicksMax / 3));

          if (product.Color == undefinedColor)
          {
            g.FillRectangle(bgMouseDown, rectProduct.Left, rectProduct.Top, rectProduct.Width * mul, rectProduct.Height);
          }
          else
          {
            using (SolidBrush colorBrush = new SolidBrush(product.Color.ChangeTo(Color.Black, 0.2)))
            {
              g.FillRectangle(colorBrush, rectProduct.Left, rectProduct.Top, rectProduct.Width * mul, rectProduct.Height);
            }
          }
        }
        else
        {
          if (animationValue > 0)
          {
            if (product.Color == undefinedColor)
            {
              using (SolidBrush brush = new SolidBrush(bgMouseOver.Color.ChangeTo(bgMouseDown.Color, animationValue)))
              {
                g.FillRectangle(brush, rectProduct);
              }
            }
            else
            {
              using (SolidBrush brush = new SolidBrush(product.Color.ChangeTo(Color.White, 0.3).ChangeTo(product.Color.ChangeTo(Color.Black, 0.2), animationValue)))
              {
                g.FillRectangle(brush, rectProduct);
              }
            }
          }
          else
          {
            if (product.Color == undefinedColor)
            {
              g.FillRectangle(bgMouseOver, rectProduct);
            }
            else
            {
              using (SolidBrush colorBrush = new SolidBrush(product.Color.ChangeTo(Color.White, 0.3)))
              {
                g.FillRectangle(colorBrush, rectProduct);
              }
            }
          }
        }
      }
      else
      {
        // Tiles that are not hovered, or any tile while scrolling, use the plain background or
        // fade from the pressed colour back to it.
        if (animationValue > 0)
        {
          if (product.Color == undefinedColor)
          {
            using (SolidBrush brush = new SolidBrush(backgroundBrush.Color.ChangeTo(bgMouseDown.Color, animationValue)))
            {
              g.FillRectangle(brush, rectProduct);
            }
          }
          else
          {
            using (SolidBrush brush = new SolidBrush(product.Color.ChangeTo(product.Color.ChangeTo(Color.Black, 0.2), animationValue)))
            {
              g.FillRectangle(brush, rectProduct);
            }
          }
        }
        else
        {
          if (product.Color == undefinedColor)
          {
            g.FillRectangle(backgroundBrush, rectProduct);
          }
          else
          {
            using (SolidBrush colorBrush = new SolidBrush(product.Color))
            {
              g.FillRectangle(colorBrush, rectProduct);
            }
          }
        }
      }

      SizeF productNameSize = g.MeasureString(product.Name, productNameFont, itemSize.Width);
      string productPriceText = product.Price.ToString("C", Program.Config.Locale);
      SizeF productPriceSize = g.MeasureString(productPriceText, productPriceFont, itemSize.Width);

      // Height of the name and price together, used to centre both lines vertically as one block
      // in the tile.
      int yOffset = (int)(productNameSize.Height + productPriceSize.Height);

      g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;

      g.DrawString(
        product.Name,
        productNameFont,
        Brushes.Black,
        new Rectangle(rectProduct.Left, rectProduct.Top + rectProduct.Height / 2 - yOffset / 2, rectProduct.Width, (int)productNameSize.Height),
        tileStringFormat);

      g.DrawString(
        productPriceText,
        productPriceFont,
        Brushes.Black,
        new Rectangle(rectProduct.Left, rectProduct.Top + rectProduct.Height / 2 - yOffset / 2 + (int)productNameSize.Height, rectProduct.Width, (int)productPriceSize.Height),
        tileStringFormat);

      // A Number of 0 means no number is drawn in the corner.
      if (product.Number != 0)
      {
        g.DrawString(
          product.Number.ToString(),
          productNumberFont,
          Brushes.Black,
          rectProduct,
          productNumberStringFormat);
      }
      // The Graphics object belongs to the paint event, so the text rendering hint is restored
      // after drawing.
      g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
    }

    private void OnScroll(object sender, ScrollEventArgs e)
    {
      // Tile rectangles depend on the scroll value, so the whole panel is repainted.
      Invalidate();
    }
    #endregion events
  }
}
