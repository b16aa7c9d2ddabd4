/*
 * A Tile subclass with no members of its own: its three constructors pass straight to Tile's, so
 * the item, paint and click handlers are wired the same way.
 */
namespace SyroFen.CytaVik.UI.Controls
{
    public class CustomTile : Tile
    {
        #region Constructors

        public CustomTile() : base()
        {
            
        }

        public CustomTile(object item, PaintEventHandler paint) : base(item, paint)
        {
        }

        public CustomTile(object item, PaintEventHandler paint, ClickedEventHandler click) : base(item, paint, click)
        {
        }

        #endregion Constructors
    }
}
