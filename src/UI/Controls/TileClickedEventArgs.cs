/*
 * Event data carrying a Tile, set once by the constructor and read-only to other code afterwards.
 */
using System;

namespace SyroFen.CytaVik.UI.Controls
{
    public class TileClickedEventArgs : EventArgs
    {
        #region Properties

        public Tile Tile { get; private set; }

        #endregion Properties

        #region Constructors

        public TileClickedEventArgs(Tile tile)
        {
            this.Tile = tile;
        }

        #endregion Constructors
    }
}
