using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SyroFen.CytaVik.UI.Controls
{
    /// <summary>
    /// DoubleBuffered is protected, so a subclass is needed to turn it on and cut repaint flicker.
    /// </summary>
    [DesignerCategory("Code"), ToolboxItem(true), ToolboxBitmap(typeof(Panel))]
    class DoubleBufferedPanel : Panel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DoubleBufferedPanel"/> class.
        /// </summary>
        public DoubleBufferedPanel()
        {
            DoubleBuffered = true;
        }
    }
}
