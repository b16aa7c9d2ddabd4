using System.Windows.Forms;

namespace SyroFen.CytaVik.UI.Settings.Controls
{
    /// <summary>
    /// Controls utilities
    /// </summary>
    public class Utils
    {
        // static special footer tooltip instance
        private static ToolTip tpMenuItem;

        /// <summary>
        /// Menu item tooltip
        /// </summary>
        public static ToolTip MenuItemToolTip
        {
            // The tooltip is created on first read, so every menu item reading this shares the
            // same instance.
            get
            {
                // if no tootip created
                if (tpMenuItem == null)
                {
                    // create it
                    tpMenuItem = new ToolTip();
                }
                // return it
                return tpMenuItem;
            }
            // Assigning null here makes the next read create a fresh tooltip.
            set
            {
                // set tooltip (used for events)
                tpMenuItem = value;
            }
        }
    }
}
