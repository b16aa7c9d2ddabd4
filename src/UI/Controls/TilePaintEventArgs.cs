using System;
using System.Drawing;

namespace SyroFen.CytaVik.UI.Controls
{
    public class TilePaintEventArgs : EventArgs
    {
        #region Properties

        /// <summary>
        /// Gets the animation state of the sender.
        /// 0 meaning the start, 1 meaning the end
        /// </summary>
        public double Animation { get; private set; }

        /// <summary>
        /// Gets whether this tile have the focus.
        /// </summary>
        public bool Focused { get; private set; }

        /// <summary>
        /// Gets graphic to draw to.
        /// </summary>
        public Graphics Graphics { get; private set; }

        /// <summary>
        /// Gets current Tile.
        /// </summary>
        public Tile Tile { get; private set; }

        /// <summary>
        /// Rectangle of this tile.
        /// </summary>
        public System.Drawing.Rectangle Rectangle { get; private set; }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Values are stored as given, without checks: graphics or tile may be null, and animation
        /// is not clamped to 0..1. Private setters keep them fixed for every handler.
        /// </summary>
        public TilePaintEventArgs(Graphics graphics, Rectangle rectangle, Tile tile, bool focused, double animation)
        {
            this.Animation = animation;
            this.Focused = focused;
            this.Graphics = graphics;
            this.Tile = tile;
            this.Rectangle = rectangle;
        }

        #endregion Methods
    }
}
