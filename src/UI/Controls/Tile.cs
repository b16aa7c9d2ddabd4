/*
 * Holds one item with its layout flags and handlers, and relays painting and clicking to those
 * handlers rather than drawing anything itself. A caller passes a TilesControl, graphics, bounds,
 * focus and animation state to Invalidate, which packs them into TilePaintEventArgs for the Paint
 * handlers; PerformClick raises Clicked with empty arguments.
 */
using System;
using System.Drawing;

namespace SyroFen.CytaVik.UI.Controls
{
    public class Tile
    {
        #region Delegates

        public delegate void ClickedEventHandler(Tile sender, EventArgs e);

        public delegate void PaintEventHandler(TilesControl sender, TilePaintEventArgs e);

        #endregion Delegates

        #region Events

        public event ClickedEventHandler Clicked;

        public event PaintEventHandler Paint;

        #endregion Events

        #region Properties

        public object Item { get; set; }
        public bool RowBreak { get; set; }
        public bool Selected { get; set; }
        public bool Hidden { get; set; }
        public int Span { get; set; } = 1;
        #endregion Properties

        #region Constructors

        public Tile() : base()
        {

        }

        /// <summary>
        /// Subscribes paint to Paint; a null paint adds nothing, because combining a null delegate
        /// leaves the event as it was.
        /// </summary>
        public Tile(object item, PaintEventHandler paint) : this()
        {
            this.Item = item;
            this.Paint += paint;
        }

        public Tile(object item, PaintEventHandler paint, ClickedEventHandler click) : this(item, paint)
        {
            this.Clicked += click;
        }

        #endregion Constructors

        #region Methods

        public void Invalidate(TilesControl sender, System.Drawing.Graphics graphics, Rectangle rectangle, bool focused, double animation)
        {
            // Nothing happens when no Paint handler is attached; otherwise each handler receives
            // the same new args object.
            Paint?.Invoke(sender, new TilePaintEventArgs(graphics, rectangle, this, focused, animation));
        }

        public void PerformClick()
        {
            this.OnClick(EventArgs.Empty);
        }

        protected void OnClick(System.EventArgs e)
        {
            this.Clicked?.Invoke(this, e);
        }

        #endregion Methods
    }
}
